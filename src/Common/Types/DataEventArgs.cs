namespace SelmeRa.RGQDeviceController.Common.Types {
    using System;

    /// <summary>
    /// Event args class with serial port data
    /// </summary>
    public class DataEventArgs : EventArgs{
        private byte[] data_;

        /// <summary>
        /// Constructor for new event args instance. Provides original array length.
        /// </summary>
        public DataEventArgs(byte [] data) {
            // Copies the buffer, so the caller may reuse or overwrite data after raising the
            // event.
            data_ = new byte[data.Length];
            Array.Copy(data, data_, data.Length);
        }

        /// <summary>
        /// Constructor for new event args instance. Provides number of valid bytes in array.
        /// </summary>
        public DataEventArgs(byte[] data, int length) {
            // Keeps only the first length bytes; length must lie between 0 and data.Length or
            // Array.Copy throws.
            data_ = new byte[length];
            Array.Copy(data, data_, length);
        }

        /// <summary>
        /// Data received.
        /// </summary>
        public byte[] Data {
            // Returns the stored copy itself, so all handlers share one array.
            get { return data_; }
        }
    }
}
