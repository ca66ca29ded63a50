/*
 * Exception for an exceeded limit; its constructors only pass the message and inner exception to
 * the base class.
 */
using System;

namespace TraderMobilePortableLib.Exception
{
    public class ExceedTheLimitException : System.Exception
    {
        public ExceedTheLimitException()
        {
        }

        public ExceedTheLimitException(string message) : base(message)
        {
        }

        public ExceedTheLimitException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
