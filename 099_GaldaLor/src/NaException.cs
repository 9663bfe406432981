using System;
using System.Text;

namespace GaldaLor
{
    public class NaException : Exception
    {
        public NaException(String message)
            : base(message)
        {
        }

        public NaException(String message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// A method to return the all messages - accumulated from all the exception objects.
        /// </summary>
        /// <returns></returns>
        public string Messages()
        {
            StringBuilder buf = new StringBuilder(Message);

            // Walks the whole inner chain, joining messages with two spaces: "API invoke failed."
            // over "Timed out" gives "API invoke failed.  Timed out".
            for (Exception t = this; t.InnerException != null; t = t.InnerException)
            {
                buf.Append("  ");
                buf.Append(t.InnerException.Message);
            }
            return buf.ToString();
        }
    }
}
