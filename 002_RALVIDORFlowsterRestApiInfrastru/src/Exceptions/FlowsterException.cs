/*
 * Project-specific exception whose three constructors only forward the message and inner exception
 * to System.Exception.
 */
using System;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions
{
    public class FlowsterException : Exception
    {
        public FlowsterException() : base() { }
        public FlowsterException(string message) : base(message) { }
        public FlowsterException(string message, Exception innerException) : base(message, innerException) { }
    }
}
