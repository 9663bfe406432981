/*
 * Exception that carries one validation failure. Its message is the field name, a colon and the
 * formatted text. The raw format, its arguments, the field name and the source validator stay
 * available for callers.
 */
using System;

namespace GaldaLor.Validate
{
    /// <summary>
    /// Exception that represents validation errors.
    /// </summary>
    public class ValidationError : Exception
    {
        public readonly object Validator;
        public readonly string FieldName;
        public readonly string MessageFormat;
        public readonly object[] Parameters;

        public ValidationError(object source, string field, string message, params object[] args)
            : base(field + ": " + string.Format(message, args))
        {
            this.Validator = source;
            this.FieldName = field;
            this.MessageFormat = message;
            this.Parameters = args;
        }
    }
}
