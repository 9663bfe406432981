using System;
using System.Globalization;

namespace RALVIDOR.Helpers
{
    /// <summary>
    /// Dates as the licence and settings store them (Constants.DefaultFullDateFormat).
    /// </summary>
    public static class Date
    {
        public static DateTime FormatedStringToDate(this string formattedDate)
        {
            return DateTime.ParseExact(formattedDate, Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture);
        }
    }
}
