/*
 * A plain exception: both constructors only pass straight on to Exception's own.
 */
using System;

namespace MoleExceptions
{
    public class AbstractFunctionException : Exception
    {
        public AbstractFunctionException()
        {
        }

        public AbstractFunctionException(string message) : base(message)
        {
        }
    }
}
