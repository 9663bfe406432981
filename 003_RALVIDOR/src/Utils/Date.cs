/*
 * Date converts between DateTime and text in the fixed Constants.DefaultFullDateFormat, always
 * using the invariant culture, so the text is the same on every machine. It also nests
 * UserEventData, a serializable pair of a message type and a message.
 */
using System;
using System.Globalization;
using RALVIDOR.Helpers;

namespace RALVIDOR.Utils
{
    public static class Date
    {

        /// <summary>
        /// Transforms a DateTime to the default formated date
        /// </summary>
        public static string dateToFormatedString(DateTime dt)
        {
            try
            {
                CultureInfo culture = CultureInfo.InvariantCulture;
                // A format or culture failure returns null instead of throwing.
                return dt.ToString(Constants.DefaultFullDateFormat, culture);
            }
            catch
            {
                return null;
            }
        }
       
        /// <summary>
        /// Transforms a Fomated Date to a DateTime
        /// </summary>
        public static DateTime formatedStringToDate(string formattedDate)
        {
            try
            {
                CultureInfo culture = CultureInfo.InvariantCulture;
                // ParseExact demands an exact match with the format, so any extra or missing part
                // fails.
                return DateTime.ParseExact(formattedDate, Constants.DefaultFullDateFormat, culture);
            }
            catch
            {
                // Every parse failure, including null input, is rethrown as a plain Exception
                // naming the input and the expected format; the original exception isn't attached.
                throw new Exception("Date format is wrong for " + formattedDate + ". It should be <" + Constants.DefaultFullDateFormat + ">.");
            }
        }
      
        [Serializable]
        public class UserEventData
        {
            /// <summary>
            /// The numeric values are explicit: Debug is 4, not 3.
            /// </summary>
            public enum UserEventType
            {
                Info = 0,
                Warning = 1,
                Error = 2,
                Debug = 4
            }
            UserEventType type;
            public UserEventType MessageType { get { return type; } set { type = value; } }

            string message = "";
            public string Message { get { return message; } set { message = value; } }

            /// <summary>
            /// This factory sets both properties in one call.
            /// </summary>
            public static UserEventData NewMessage(UserEventType type, string message)
            {
                return new UserEventData()
                {
                    MessageType = type,
                    Message = message
                };
            }
        }

    }
}
