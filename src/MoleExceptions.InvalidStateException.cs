/*
 * Thrown by the read packets' toSPacket, since those packets are only ever read.
 */
using System;

namespace MoleExceptions
{
    public class InvalidStateException : Exception
    {
        public InvalidStateException()
        {
        }

        public InvalidStateException(string message) : base(message)
        {
        }
    }
}
