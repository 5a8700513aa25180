/*
 * An exception with nothing of its own; the message constructor forwards its text to Exception.
 */
using System;

namespace MoleExceptions
{
    public class AssetBundleDataNotReadyException : Exception
    {
        public AssetBundleDataNotReadyException()
        {
        }

        public AssetBundleDataNotReadyException(string message) : base(message)
        {
        }
    }
}
