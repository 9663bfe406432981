using System;
namespace RALVIDOR.Utils
{
    public static class StringHelper
    {
        /// <summary>
        /// Reverse the letters of a string to't be readable
        /// </summary>
        public static string ReverseString(string s)
        {
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }
    }
}
