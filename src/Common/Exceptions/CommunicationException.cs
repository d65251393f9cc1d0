namespace SelmeRa.RGQDeviceController.Common.Exceptions
{
   using System;
   /// <summary>
   /// Unable to talk to the machine
   /// </summary>
   [Serializable]
   public class CommunicationException : Exception
   {
      /// <summary>
      /// Construct an instance of the class.
      /// </summary>
      public CommunicationException()
         : base()
      {
      }

      /// <summary>
      /// Construct an instance of the class.
      /// </summary>
      /// <param name="message"></param>
      public CommunicationException(string message)
         : base(message)
      {
      }

      /// <summary>
      /// Construct an instance of the class.
      /// </summary>
      /// <param name="message"></param>
      /// <param name="innerException"></param>
      public CommunicationException(string message, Exception innerException)
         : base(message, innerException)
      {
      }
   }
}
