/*
 * An exception with nothing of its own; the message constructor forwards its text to Exception.
 */
using System;

namespace MoleExceptions
{
    public class ForbiddenedFunctionException : Exception
    {
        public ForbiddenedFunctionException()
        {
        }

        public ForbiddenedFunctionException(string message) : base(message)
        {
        }
    }
}
