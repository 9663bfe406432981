using System;

namespace GaldaLor
{
    /// <summary>
    /// Exception that represents an authentication failure (HTTP 401) at the server.
    /// </summary>
    public class NaAuthException : NaException
    {
        public NaAuthException(String message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
