/*
 * A bare Exception subclass, whose message constructor hands its text to the base.
 */
using System;

namespace MoleExceptions
{
    public class MoreThanOneReferenceException : Exception
    {
        public MoreThanOneReferenceException()
        {
        }

        public MoreThanOneReferenceException(string message) : base(message)
        {
        }
    }
}
