/*
 * Exception type for failures reaching a server; it adds nothing to NaException beyond two
 * constructors that pass the message and inner exception through.
 */
using System;
using GaldaLor.Dfm;
namespace GaldaLor
{
    /// <summary>
    /// Exception that represents connection errors.
    /// </summary>
    public class NaConnectionException : NaException
    {

        public NaConnectionException(String message)
            : base(message)
        {
        }

        public NaConnectionException(String message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
