using System.IO;

/// <summary>
/// Reads and writes the frame header fields in network byte order (big-endian), the order both
/// the client and the server use.
/// </summary>
public static class MessageUtils
{
    public static int readInt32FromStream(MemoryStream stream)
    {
        int value = 0;
        for (int i = 0; i < 4; i++)
        {
            value = (value << 8) | (stream.ReadByte() & 0xFF);
        }
        return value;
    }

    public static short readShortFromStream(MemoryStream stream)
    {
        int high = stream.ReadByte() & 0xFF;
        int low = stream.ReadByte() & 0xFF;
        return (short)((high << 8) | low);
    }

    /// <summary>Writes value at offset and returns the offset after it.</summary>
    public static int writeIntToBuffer(byte[] buffer, int value, int offset)
    {
        buffer[offset] = (byte)(value >> 24);
        buffer[offset + 1] = (byte)(value >> 16);
        buffer[offset + 2] = (byte)(value >> 8);
        buffer[offset + 3] = (byte)value;
        return offset + 4;
    }

    public static int writeShortToBuffer(byte[] buffer, short value, int offset)
    {
        buffer[offset] = (byte)(value >> 8);
        buffer[offset + 1] = (byte)value;
        return offset + 2;
    }
}
