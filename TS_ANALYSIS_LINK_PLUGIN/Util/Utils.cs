/*
 * Converts numbers to and from strings that use "." as decimal separator, whatever the current
 * culture.
 */
using System;
using System.Globalization;
using Tekla.Structures;
using Tekla.Structures.Plugins;

namespace TS_ANALYSIS_LINK_PLUGIN.Util
{
    public static class Utils {

        /// <summary>
        /// In a culture with a comma separator, 3.5 becomes "3,5" and then "3.5".
        /// </summary>
        public static string Format(double value)
        {
            return value.ToString().Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
        }

        /// <summary>
        /// Null gives 0.0; otherwise "." is swapped for the culture separator before parsing, so
        /// "3.5" parses as 3.5.
        /// </summary>
        public static double AcquireDouble(string value)
        {
            return (value == null) ? 0.0 : System.Convert.ToDouble(value.Trim(" \t".ToCharArray()).Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
        }

        public static int AcquireInt(string value)
        {
            // Convert.ToInt32 rejects a decimal part, so "3.0" throws FormatException.
            return (value == null) ? 0 : Convert.ToInt32(value.Trim(" \t".ToCharArray()).Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
        }
    }
}
