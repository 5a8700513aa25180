/*
 * A bare Exception subclass whose constructors hand any message to the base.
 */
using System;

namespace MoleExceptions
{
    public class ConditonNotMetException : Exception
    {
        public ConditonNotMetException()
        {
        }

        public ConditonNotMetException(string message) : base(message)
        {
        }
    }
}
