/*
 * Carries a machine status transition as the previous and current status; both properties are
 * settable, so a handler can overwrite them after construction.
 */
namespace SelmeRa.RGQDeviceController.Common.Types {
    using System;

    /// <summary>
    /// Event args class describing machine status change
    /// </summary>
    public class StatusChangedEventArgs : EventArgs {
        private Status previousStatus_;
        private Status currentStatus_;

        /// <summary>
        /// The old status comes first and the new one second.
        /// </summary>
        public StatusChangedEventArgs( Status old, Status @new ) {
            currentStatus_ = @new;
            previousStatus_ = old;
        }

        public Status CurrentStatus {
            get { return currentStatus_; }
            set { currentStatus_ = value; }
        }

        public Status PreviousStatus {
            get { return previousStatus_; }
            set { previousStatus_ = value; }
        }
    }
}
