namespace SelmeRa.RGQDeviceController.Common
{
   using System;
   using System.Collections.Generic;
   using System.Globalization;

   /// <summary>
   /// Helper to get statistics from a list of values
   /// </summary>
   internal static class Statistics
   {
      /// <summary>
      /// Calculates the mean value from a series of values
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="values"></param>
      /// <returns>The mean value</returns>
      public static double Mean<T>(IEnumerable<T> values) where T : IConvertible
      {
        double r = 0;
        double n = 0;

        foreach (T val in values) 
        {
            r += Convert.ToDouble(val, CultureInfo.InvariantCulture);
            n++;
        }
        // An empty series gives 0/0, which is NaN.
        return r/n;
         
      }

      /// <summary>
      /// Calculates the mode value from a series of values
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="values"></param>
      /// <returns>The mode value of the series</returns>
      public static double Mode<T>(IEnumerable<T> values) where T : IConvertible
      {
         // Values are boxed as keys, so equality follows the boxed type's Equals and hash code.
         Dictionary<IConvertible, int> vals = new Dictionary<IConvertible, int>();

         foreach (T val in values)
         {
            if (!vals.ContainsKey(val))
            {
               vals.Add(val, 0);
            }
            vals[val] += 1;
         }

         double mode = 0;
         // Starting below any real count makes the first key win at once. On a tie the key met
         // first in dictionary order is kept. An empty series returns 0.
         int count = int.MinValue;

         foreach (IConvertible val in vals.Keys)
         {
            double d = Convert.ToDouble(val, CultureInfo.InvariantCulture);

            if (vals[val] > count)
            {
               mode = d;
               count = vals[val];
            }
         }

         return mode;
      }

      /// <summary>
      /// Returns the standard deviation of a distrbution of values
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="values"></param>
      /// <returns>The standard deviation</returns>
      public static double StandardDeviation<T>(IEnumerable<T> values) where T : IConvertible
      {
         // The series is enumerated twice here and once more inside Mean, so a lazy sequence is
         // evaluated each time. This is the population deviation, dividing by n. Example: {2,4}
         // has mean 3, sum of squares 2, and 2/2=1, so the result is 1.
         double mean = Statistics.Mean(values);
         double sumOfSquaresOfDifferences = 0.0;
         int count = 0;

         foreach (var val in values)
         {
            sumOfSquaresOfDifferences += (Convert.ToDouble(val, CultureInfo.InvariantCulture) - mean) * (Convert.ToDouble(val, CultureInfo.InvariantCulture) - mean);
            count++;
         }

         return Math.Sqrt(sumOfSquaresOfDifferences / count);
      }

      /// <summary>
      /// Calculates the coefficient of variation of a series of numbers
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="values"></param>
      /// <returns>The coefficient of variation</returns>
      public static double CV<T>(IEnumerable<T> values) where T : IConvertible
      {
         double sigma = Statistics.StandardDeviation(values);
         double mean = Statistics.Mean(values);
         // The result is a percentage. Example: sigma 1 and mean 4 give 25. A zero mean gives an
         // infinite or NaN result.
         return (sigma / mean) * 100;
      }

      /// <summary>
      /// Returns the minimum value from a series
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="values"></param>
      /// <returns>The minimum value of a distribution</returns>
      public static double Min<T>(IEnumerable<T> values) where T : IConvertible
      {
         // An empty series returns double.MaxValue. In Max, an empty series returns
         // double.MinValue, the most negative double.
         double min = double.MaxValue;

         foreach (var val in values)
         {
            min = Math.Min(min, Convert.ToDouble(val, CultureInfo.InvariantCulture));
         }
         return min;
      }

      /// <summary>
      /// Returns the maximum value from a series
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="values"></param>
      /// <returns>The maximum value of a distribution</returns>
      public static double Max<T>(IEnumerable<T> values) where T : IConvertible
      {
         double max = double.MinValue;

         foreach (var val in values)
         {
            max = Math.Max(max, Convert.ToDouble(val, CultureInfo.InvariantCulture));
         }
         return max;
      }
   }
}
