using System;
using System.Linq;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Helpers
{
    public static class TypeConverter
    {
        /// <summary>
        /// Helper to convert values in string into enum, works like Enum.TryParse(...)
        /// </summary>
        /// <typeparam name="T">Any enum structure</typeparam>
        /// <param name="value">Value to parse into enum</param>
        /// <returns></returns>
        public static T ParseToEnum<T> (this string value, bool ignoreCase = false, bool throwException = false) where T : struct, IConvertible
        {
            // On failure the result is default(T), which cannot be told apart from the enum member
            // with value 0. Numeric text such as "7" parses even when no member has that value. A
            // non-enum T throws ArgumentException.
            T result = default;
            bool success = Enum.TryParse(value, ignoreCase, out result);
            if (!success && throwException)
            {
                throw new FormatException($"Cannot parse from the value:{value} to type:{typeof(T).Name}");
            }
            return result;
        }


    }
}
