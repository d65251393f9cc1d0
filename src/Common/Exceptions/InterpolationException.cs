namespace SelmeRa.RGQDeviceController.Common.Exceptions
{
   using System;
   /// <summary>
   /// Wrapper for the commonly seen interpolation errors
   /// </summary>
   [Serializable]
   public class InterpolationException : Exception
   {
      /// <summary>
      /// Construct an instance of the class.
      /// </summary>
      public InterpolationException()
         : base()
      {
      }

      /// <summary>
      /// Construct an instance of the class.
      /// </summary>
      /// <param name="message">The string with details about the error.</param>
      public InterpolationException(string message)
         : base(message)
      {
      }

      /// <summary>
      /// Construct an instance of the class.
      /// </summary>
      /// <param name="message">The string with details about the error.</param>
      /// <param name="innerException">Another exception that was caught and wrapped.</param>
      public InterpolationException(string message, Exception innerException)
         : base(message, innerException)
      {
      }
   }
}
