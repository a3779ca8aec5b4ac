namespace Dorrador.Lib.ImageTypeConverter
{
    /// <summary>
    /// Swaps the byte order, between the machine's little-endian and the file's big-endian.
    /// </summary>
    public static class ByteOrderExtensions
    {
        public static uint ReverseBytes(this uint value)
        {
            return (value >> 24) | ((value >> 8) & 0xFF00) | ((value << 8) & 0xFF0000) | (value << 24);
        }

        public static ushort ReverseBytes(this ushort value)
        {
            return (ushort)((value >> 8) | (value << 8));
        }

        public static short ReverseBytes(this short value)
        {
            return (short)((ushort)value).ReverseBytes();
        }
    }
}
