namespace SelmeRa.RGQDeviceController.Common
{
   using System;
   using System.Collections.Generic;
   using System.Globalization;
   using System.Text;

   /// <summary>
   /// A class of string utilities
   /// </summary>
   internal static class StringUtilities
   {
      /// <summary>
      /// A null list gives an empty string.
      /// </summary>
      public static string FormatBuffer<T>(IList<T> values) where T : IConvertible
      {
         if (values == null)
         {
            return string.Empty;
         }
         return FormatBuffer(values, values.Count);
      }
      public static string FormatBuffer<T>(IList<T> values, int length) where T : IConvertible
      {
         if (values == null)
         {
            return string.Empty;
         }

         StringBuilder buffer = new StringBuilder();
         // length must not exceed values.Count, or the indexer throws. Every element is followed
         // by a space, including the last.
         for (int i = 0; i < length; i++)
         {
            // Bytes are written as two hex digits, e.g. 10 becomes "0A ". Other values get three
            // decimals in the current culture, because no format provider is passed.
            if (values[i] is byte)
            {
               buffer.AppendFormat("{0:X2} ", values[i]);
            }
            else
            {
               buffer.AppendFormat("{0:F3} ", values[i]);
            }
         }

         return buffer.ToString();
      }

      /// <summary>
      /// Formats a list with spaces between each element, and spaces stripped from the end
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="data"></param>
      /// <returns>A formatted array of items</returns>
      public static string FormatList<T>(IEnumerable<T> data)
      {
         StringBuilder buffer = new StringBuilder();

         foreach (T item in data)
         {
            buffer.Append(item.ToString() + " ");
         }

         // An empty trim set makes TrimEnd remove all trailing white space.
         return buffer.ToString().TrimEnd(Array.Empty<char>());
      }

      /// <summary>
      /// Checks that a string is a valid floating point number in the invariant culture
      /// </summary>
      /// <param name="input"></param>
      /// <returns></returns>
      public static bool IsNumber(string input)
      {
         return IsNumber(input, NumberStyles.Float);
      }

      /// <summary>
      /// Checks that a string is a valid number in the invariant culture
      /// </summary>
      /// <param name="input"></param>
      /// <returns>True if valid number, false otherwise</returns>
      public static bool IsNumber(string input, NumberStyles flags)
      {

         try
         {
            // Null or malformed input throws, and the exception is caught, so the method returns
            // false.
            double.Parse(input, flags, CultureInfo.InvariantCulture);
            return true;
         }
         catch (Exception)
         {
            return false;
         }
      }
   }
}
