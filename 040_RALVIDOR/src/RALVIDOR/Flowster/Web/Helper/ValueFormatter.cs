/*
 * Turns a value of unknown type into display text. The public method re-dispatches at runtime to a
 * typed overload for DateTime, int, string or bool. Null becomes an empty string.
 */
using System;

namespace RALVIDOR.Flowster.Web.Helper
{
    public class ValueFormatter
    {
        public string Format(dynamic value)
        {            
            if (value != null)
            {
                // Because value is dynamic, overload resolution runs against its runtime type. A
                // DateTime therefore binds to the nullable-DateTime overload and is formatted with
                // the project's default date format.
                return Format(value);
            }
            return "";
        }

        private string Format(Nullable<DateTime> date)
        {            
            return date?.ToString(RALVIDOR.Helpers.Constants.DefaultDateFormat);
        }

        private string Format(int data)
        {
            return data.ToString();
        }

        private string Format(string data)
        {
            return data;
        }

        private string Format(Nullable<bool> data)
        {
            return data?.ToString();
        }
    }
}
