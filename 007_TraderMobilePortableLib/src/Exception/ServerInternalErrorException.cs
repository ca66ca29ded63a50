/*
 * Assembly-internal exception for server-side errors; its base is written System.Exception because
 * the enclosing namespace shadows the bare name Exception.
 */
using System;

namespace TraderMobilePortableLib.Exception
{
    class ServerInternalErrorException : System.Exception
    {
        public ServerInternalErrorException()
        {

        }

        public ServerInternalErrorException(string message) : base(message)
        {

        }

        public ServerInternalErrorException(string message, System.Exception innerException) : base(message, innerException)
        {

        }
     }
}
