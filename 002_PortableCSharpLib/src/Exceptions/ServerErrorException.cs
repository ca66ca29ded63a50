/*
 * An exception type with the three usual constructors, each passing its arguments straight to
 * System.Exception and adding no state of its own.
 */
using System;

namespace PortableCSharpLib.Exceptions
{
    public class ServerErrorException : Exception
    {
        public ServerErrorException()
        {
        }

        public ServerErrorException(string message)
            : base(message)
        {

        }

        public ServerErrorException(string message, Exception innerException)
            : base(message, innerException)
        {

        }
    }
}
