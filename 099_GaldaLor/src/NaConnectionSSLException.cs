/*
 * Connection exception that NaServer raises when an HTTPS connection is refused. Besides the
 * message and inner exception, it exposes detail and corrective-action text from the library's
 * string resources through the ErrorDetails accessors.
 */
using System;
using SystemException=System.Exception;
using GaldaLor.Dfm;
using GaldaLor;

namespace GaldaLor
{
    public class NaConnectionSSLException : NaConnectionException, ErrorDetails
    {
        public NaConnectionSSLException(String message) 
            : base(message)
        {
        }

        public NaConnectionSSLException(String message, SystemException inner) 
            : base(message, inner)
        {
        }

        public string GetMessage()
        {
            return Message;
        }

        public SystemException GetException()
        {
            return InnerException;
        }

        public string GetDetails()
        {
            // The same resource text is returned for every instance, whatever the message or inner
            // exception.
            return Api.Properties.Resources.NaConnectionExceptionDetails;
        }

        public string GetCorrectiveAction()
        {
            return Api.Properties.Resources.NaConnectionExceptionCorrectiveAction;
        }
    }
}
