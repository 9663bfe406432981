using System;

namespace RALVIDOR.Exceptions
{
    /// <summary>
    /// An exception in a form that travels as JSON to the logging service and as XML into the
    /// debug log files: type, message, stack trace and the chain of inner exceptions.
    /// </summary>
    [Serializable]
    public class SerializableException
    {
        public string ExceptionType { get; set; }
        public string Message { get; set; }
        public string Source { get; set; }
        public string StackTrace { get; set; }
        public SerializableException InnerException { get; set; }

        public SerializableException()
        {
        }

        public SerializableException(Exception exception)
        {
            if (exception == null)
                return;
            ExceptionType = exception.GetType().FullName;
            Message = exception.Message;
            Source = exception.Source;
            StackTrace = exception.StackTrace;
            if (exception.InnerException != null)
                InnerException = new SerializableException(exception.InnerException);
        }

        public override string ToString()
        {
            return ExceptionType + ": " + Message + Environment.NewLine + StackTrace
                + (InnerException != null ? Environment.NewLine + " ---> " + InnerException : string.Empty);
        }
    }
}
