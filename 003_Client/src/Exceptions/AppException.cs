/*
 * Internal exception type whose two constructors pass the message and inner exception straight to
 * Exception.
 */
using System;

namespace Exceptions
{
    internal class AppException : Exception
    {
        public AppException(string message, Exception innerException) : base(message, innerException) { }
        public AppException(string message) : base(message) { }
    }
}
