/*
 * Exception subclass offering only the standard empty, message and message-with-inner-exception
 * constructors.
 */
using System;

public class OAuthClientException : Exception
{
    public OAuthClientException()
    {
    }

    public OAuthClientException(string message)
        : base(message)
    {
    }

    public OAuthClientException(string message, Exception inner)
        : base(message, inner)
    {
    }

}
