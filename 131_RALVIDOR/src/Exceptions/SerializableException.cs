using System;

namespace RALVIDOR.Exceptions
{
    /// <summary>
    /// An exception as plain data, so that it can be written into XML log files and sent to the
    /// logging service: its type, message and stack trace, and its inner exception in turn.
    /// </summary>
    [Serializable]
    public class SerializableException
    {
        public string Type { get; set; }

        public string Message { get; set; }

        public string StackTrace { get; set; }

        public SerializableException InnerException { get; set; }

        public SerializableException()
        {
        }

        public SerializableException(Exception exception)
        {
            if (exception == null)
                return;

            Type = exception.GetType().FullName;
            Message = exception.Message;
            StackTrace = exception.StackTrace;
            if (exception.InnerException != null)
                InnerException = new SerializableException(exception.InnerException);
        }

        public override string ToString()
        {
            string text = Type + ": " + Message;
            if (InnerException != null)
                text += " ---> " + InnerException.ToString();
            if (!string.IsNullOrEmpty(StackTrace))
                text += Environment.NewLine + StackTrace;
            return text;
        }
    }
}
