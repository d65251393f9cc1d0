/*
 * Signals a failed run execution; each constructor only forwards its arguments to the matching
 * Exception constructor.
 */
using System;

namespace SelmeRa.RGQDeviceController.Common.Exceptions
{
    [Serializable]
    public class RunExecutionFailureException : Exception
    {
        #region CONSTRUCTORS
        public RunExecutionFailureException()
        {
        }

        public RunExecutionFailureException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the causing exception reachable as InnerException.
        /// </summary>
        public RunExecutionFailureException(string message, Exception innerException) :
            base(message, innerException)
        {
        }
        #endregion CONSTRUCTORS
    }
}
