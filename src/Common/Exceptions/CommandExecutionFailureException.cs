namespace SelmeRa.RGQDeviceController.Common.Exceptions
{
   using System;
   /// <summary>
   /// Command failed
   /// </summary>
   [Serializable]
   public class CommandExecutionFailureException : Exception
   {
      /// <summary>
      /// Construct an instance of the class.
      /// </summary>
      public CommandExecutionFailureException()
         : base()
      {
      }

      /// <summary>
      /// Construct an instance of the class.
      /// </summary>
      /// <param name="message">A user-provided message with details about the error.</param>
      public CommandExecutionFailureException(string message)
         : base(message)
      {
      }

      /// <summary>
      /// Construct an instance of the class.
      /// </summary>
      /// <param name="message">A user-provided message with details about the error.</param>
      /// <param name="innerException">A wrapped exception that was caused by the original problem.</param>
      public CommandExecutionFailureException(string message, Exception innerException)
         : base(message, innerException)
      {
      }
   }
}
