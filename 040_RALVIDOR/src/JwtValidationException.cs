/*
 * Exception subclass with the three standard constructors and no added state or behavior.
 */
using System;

public class JwtValidationException : Exception
{
    public JwtValidationException() { }
    public JwtValidationException(string message) : base(message) { }
    public JwtValidationException(string message, Exception inner) : base(message, inner) { }
}
