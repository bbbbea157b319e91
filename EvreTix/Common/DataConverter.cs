/*
 * Lenient conversions to int, double, decimal, DateTime and bool. Each falls back to a default
 * value instead of throwing.
 */
using System;
using System.Globalization;

namespace EvreTix.Common
{
    /// <summary>
    /// 宽松的类型转换: null、空串、DBNull或无法识别时返回默认值, 不抛异常
    /// </summary>
    public static class DataConverter
    {
        public static int CLng(object value)
        {
            int result;
            if (value != null && int.TryParse(value.ToString(), out result))
            {
                return result;
            }
            // Text such as "12.7" fails int parsing, is read as a double, and is truncated toward
            // zero to 12; "-3.9" gives -3.
            return (int)CDouble(value);
        }
        public static double CDouble(object value)
        {
            double result;
            // Invariant culture with NumberStyles.Any accepts "," only as a thousands separator,
            // so "1,5" reads as 15, not 1.5.
            if (value != null && double.TryParse(value.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            return 0;
        }
        public static decimal CDecimal(object value)
        {
            decimal result;
            if (value != null && decimal.TryParse(value.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            return 0;
        }
        public static DateTime CDate(object value)
        {
            DateTime result;
            // Unlike the numeric converters, this parse uses the current culture.
            if (value != null && DateTime.TryParse(value.ToString(), out result))
            {
                return result;
            }
            return DateTime.MinValue;
        }
        public static bool CBool(object value)
        {
            // Only "true" or "1", ignoring case and surrounding spaces, give true; "yes" gives
            // false.
            string s = value == null ? "" : value.ToString().Trim().ToLower();
            return s == "true" || s == "1";
        }
    }
}
