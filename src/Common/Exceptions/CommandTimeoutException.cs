namespace SelmeRa.RGQDeviceController.Common.Exceptions
{
   using System;
   using System.Globalization;
   using SelmeRa.RGQDeviceController.Device.RGQ;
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
      /// Construct an instance of the class for a command that got no response in time.
      /// </summary>
      /// <param name="command"></param>
      public CommandTimeoutException(RGQCommand command)
         : base(string.Format(CultureInfo.InvariantCulture, "No response to {0} (command byte {1}).", command.GetType().Name, command.Command))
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
