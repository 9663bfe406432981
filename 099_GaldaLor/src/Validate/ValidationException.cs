using System;

namespace GaldaLor.Validate
{
    /// <summary>
    /// Exception that carries every validation error found in one object.
    /// </summary>
    public class ValidationException : Exception
    {
        public readonly ValidationError[] Details;

        public ValidationException(ValidationError[] details)
            : base(details.Length + " validation error(s): " + string.Join(" ", Array.ConvertAll(details, d => d.Message)))
        {
            this.Details = details;
        }
    }
}
