// Stand-in for the SelmeRa Q instrument, a device that cannot be had: the pseudo-terminal that takes the place of its serial line.
namespace SelmeRa.Instrument
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A pseudo-terminal in raw mode: the instrument reads and writes the master side, the library opens
    /// the slave (<see cref="SlavePath"/>) as its serial port.
    /// </summary>
    internal sealed class PseudoTerminal : IDisposable
    {
        private const int ReadWrite = 2;
        private const int NoControllingTerminal = 0x100;
        private const short PollIn = 1;
        private const int Interrupted = 4;

        private readonly int master;
        private readonly int slave;

        public PseudoTerminal()
        {
            master = Check(posix_openpt(ReadWrite | NoControllingTerminal));
            Check(grantpt(master));
            Check(unlockpt(master));
            SlavePath = Marshal.PtrToStringAnsi(ptsname(master));

            // Raw mode: no echo, no line editing, no translation of the binary packets.
            var attributes = new byte[256];
            Check(tcgetattr(master, attributes));
            cfmakeraw(attributes);
            Check(tcsetattr(master, 0, attributes));

            // Holding the slave open keeps the master readable while no client has the port open.
            slave = Check(open(SlavePath, ReadWrite | NoControllingTerminal));
        }

        public string SlavePath { get; private set; }

        /// <summary>Reads what is there, waiting at most the given time; 0 when nothing came.</summary>
        public int Read(byte[] buffer, int timeoutMilliseconds)
        {
            var fds = new[] { new PollFd { Fd = master, Events = PollIn } };
            if (poll(fds, 1, timeoutMilliseconds) <= 0 || (fds[0].Revents & PollIn) == 0)
                return 0;
            var count = (int)read(master, buffer, (IntPtr)buffer.Length);
            return count < 0 && Marshal.GetLastWin32Error() == Interrupted ? 0 : Check(count);
        }

        public void Write(byte[] buffer)
        {
            var written = 0;
            while (written < buffer.Length)
            {
                var rest = new byte[buffer.Length - written];
                Array.Copy(buffer, written, rest, 0, rest.Length);
                var count = (int)write(master, rest, (IntPtr)rest.Length);
                written += count < 0 && Marshal.GetLastWin32Error() == Interrupted ? 0 : Check(count);
            }
        }

        public void Dispose()
        {
            close(slave);
            close(master);
        }

        private static int Check(int result)
        {
            if (result < 0)
                throw new Win32Exception(Marshal.GetLastWin32Error());
            return result;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int Fd;
            public short Events;
            public short Revents;
        }

        [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] private static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern int tcsetattr(int fd, int actions, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] private static extern int close(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int poll([In, Out] PollFd[] fds, uint count, int timeout);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
    }
}
