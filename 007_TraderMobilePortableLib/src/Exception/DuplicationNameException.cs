/*
 * Exception for a duplicated name; its three constructors only forward the message and inner
 * exception to System.Exception.
 */
using System;

namespace TraderMobilePortableLib.Exception
{
    public class DuplicationNameException : System.Exception
    {
        public DuplicationNameException()
        {
        }

        public DuplicationNameException(string message) : base(message)
        {
        }

        public DuplicationNameException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
}
