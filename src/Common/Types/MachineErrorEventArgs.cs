namespace SelmeRa.RGQDeviceController.Common.Types {
    using System;

    /// <summary>
    /// Event args class for machine error notifications
    /// </summary>
    public class MachineErrorEventArgs : EventArgs {
        private ErrorType errorType_;

        /// <summary>
        /// The error is fixed at construction; no setter exists.
        /// </summary>
        public MachineErrorEventArgs( ErrorType errorType ) {
            errorType_ = errorType;
        }

        public ErrorType Error {
            get { return errorType_; }
        }
    }
}
