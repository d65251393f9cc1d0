namespace SelmeRa.RGQDeviceController.Common
{
    /// <summary>
    /// Values rise from Verbose to Fatal in declaration order, so comparing them as integers orders
    /// severities. Undefined sits lowest.
    /// </summary>
    public enum TraceSeverity
    {
        /// <summary>
        /// Undefined severity.
        /// </summary>
        Undefined,
        /// <summary>
        /// Verbose level.
        /// </summary>
        Verbose,
        /// <summary>
        /// Info level.
        /// </summary>
        Info,
        /// <summary>
        /// Warning level.
        /// </summary>
        Warn,
        /// <summary>
        /// Error level.
        /// </summary>
        Error,
        /// <summary>
        /// Fatal level.
        /// </summary>
        Fatal
    }
}
