using System;
using System.Globalization;

namespace Pelvavio.Globals.Conversion
{
    /// <summary>
    /// Conversions of form texts and values. Texts that do not convert give 0 / TimeSpan.Zero, or
    /// null for the nullable forms; dates are read as "dd/MM/yyyy" first.
    /// </summary>
    public static class ConversionExtensions
    {
        public static int ToInt(this object value)
        {
            int result;
            return int.TryParse(Convert.ToString(value), out result) ? result : 0;
        }

        public static int? ToNullableInt(this object value)
        {
            int result;
            return int.TryParse(Convert.ToString(value), out result) ? result : (int?)null;
        }

        public static TimeSpan ToTimeSpan(this string value)
        {
            return value.ToNullableTimeSpan() ?? TimeSpan.Zero;
        }

        /// <summary>
        /// A blank mask such as "  :" gives null.
        /// </summary>
        public static TimeSpan? ToNullableTimeSpan(this string value)
        {
            TimeSpan result;
            return TimeSpan.TryParse(value, CultureInfo.InvariantCulture, out result) ? result : (TimeSpan?)null;
        }

        /// <summary>
        /// A text that is no date gives DateTime.MinValue.
        /// </summary>
        public static DateTime ToDateTime(this string value)
        {
            return value.ToNullableDatetime() ?? DateTime.MinValue;
        }

        /// <summary>
        /// A blank mask such as "  /  /" gives null.
        /// </summary>
        public static DateTime? ToNullableDatetime(this string value)
        {
            DateTime result;
            if (DateTime.TryParseExact(value, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out result)
                || DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                return result;
            return null;
        }

        /// <summary>
        /// Formats a value that may be missing; a missing value gives "".
        /// </summary>
        public static string ToString(this TimeSpan? value, string format)
        {
            return value.HasValue ? value.Value.ToString(format) : "";
        }
    }
}
