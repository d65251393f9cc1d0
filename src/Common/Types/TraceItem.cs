/*
 * Holds one trace message together with its severity and a TraceEventHandler value; all three are
 * read-write, and nothing in this class invokes the handler.
 */
namespace SelmeRa.RGQDeviceController.Common.Types {

    public class TraceItem {
        private TraceEventHandler handler_;
        private TraceSeverity traceSeverity_;
        private string message_;

        /// <summary>
        /// Stores the arguments as given, without checking any of them for null.
        /// </summary>
        public TraceItem( TraceEventHandler handler, TraceSeverity traceSeverity, string message ) {
            handler_ = handler;
            traceSeverity_ = traceSeverity;
            message_ = message;
        }

        public TraceEventHandler Handler {
            get { return handler_; }
            set { handler_ = value; }
        }

        public TraceSeverity TraceSeverity {
            get { return traceSeverity_; }
            set { traceSeverity_ = value; }
        }

        public string Msg {
            get { return message_; }
            set { message_ = value; }
        }
    }
}
