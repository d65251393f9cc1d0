/*
 * Stand-in for the modem lines of a serial port's hardware, which a pseudo-terminal does not have.
 * Preloaded (LD_PRELOAD) into Mono so that SerialPort.Open works on a pseudo-terminal: the modem-line
 * ioctls it issues (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC) succeed where the terminal refuses them
 * (ENOTTY / EINVAL); TIOCMGET then reports DTR, RTS, CTS, DSR and CD raised. Every other call is
 * passed on unchanged.
 *
 *     gcc -shared -fPIC -o libmodemlines.so modemlines.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int result;
    int saved_errno = errno;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);

    if (real_ioctl == NULL)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    result = real_ioctl(fd, request, arg);
    if (result == -1 && (errno == ENOTTY || errno == EINVAL)
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET && arg != NULL)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        errno = saved_errno;
        return 0;
    }

    return result;
}
