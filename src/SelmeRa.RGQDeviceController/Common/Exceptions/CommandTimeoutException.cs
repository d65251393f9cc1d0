namespace SelmeRa.RGQDeviceController.Common.Exceptions
{
   using System;
   /// <summary>
   /// Timeout on the command
   /// </summary>
   [Serializable]
   internal class CommandTimeoutException : CommunicationException
   {
      /// <summary>
      /// Construct an instance of the class.
      /// </summary>
      /// <param name="message"></param>
      public CommandTimeoutException(string message)
         : base(message)
      {
      }

      /// <summary>
      /// Construct an instance of the class.
      /// </summary>
      /// <param name="message"></param>
      /// <param name="innerException"></param>
      public CommandTimeoutException(string message, Exception innerException)
         : base(message, innerException)
      {
      }
   }
}
