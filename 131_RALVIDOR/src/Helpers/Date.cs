using System;
using System.Globalization;

namespace RALVIDOR.Helpers
{
    public static class Date
    {
        /// <summary>
        /// Reads a date written in Constants.DefaultFullDateFormat ("dd/MM/yyyy HH:mm:ss"); any other
        /// form throws.
        /// </summary>
        public static DateTime FormatedStringToDate(this string formattedDate)
        {
            try
            {
                return DateTime.ParseExact(formattedDate, Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture);
            }
            catch
            {
                throw new Exception("Date format is wrong for " + formattedDate + ". It should be <" + Constants.DefaultFullDateFormat + ">.");
            }
        }
    }
}
