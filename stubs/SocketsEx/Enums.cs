// Stand-in for the socket library's settings: callback thread, message framing, compression and encryption.
namespace ZYZ.SystemEx.NetEx.SocketsEx
{
    /// <summary>CALLBACK_NEW_THREAD: callbacks run on the connection's own worker thread, not the caller's.</summary>
    public enum CallbackThreadType
    {
        CALLBACK_NEW_THREAD = 0,
    }

    /// <summary>
    /// DELIMITER_FIXED_NUMBER: each message on the wire is preceded by a fixed-size number, its
    /// length in bytes as a 4-byte big-endian integer; the receiver hands on the message without it.
    /// </summary>
    public enum DelimiterType
    {
        DELIMITER_FIXED_NUMBER = 0,
    }

    public enum CompressionType
    {
        COMPRESSION_NONE = 0,
    }

    public enum EncryptType
    {
        ENCRYPT_NONE = 0,
    }
}
