/*
 * A plain exception: both constructors only pass straight on to Exception's own.
 */
using System;

namespace MoleExceptions
{
    public class DataOverRangeException : Exception
    {
        public DataOverRangeException()
        {
        }

        public DataOverRangeException(string message) : base(message)
        {
        }
    }
}
