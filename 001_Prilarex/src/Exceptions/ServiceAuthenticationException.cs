/*
 * Exception that keeps a content string in a settable property and leaves its message at the
 * default.
 */
using System;

namespace Prilarex.Exceptions
{
    public class ServiceAuthenticationException : Exception
    {
        public string Content { get; set; }
        public ServiceAuthenticationException(string content)
        {
            Content = content;
        }
    }
}
