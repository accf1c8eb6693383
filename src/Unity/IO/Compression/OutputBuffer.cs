/*
 * Packs DEFLATE output into a caller-owned array and keeps a write position plus at most seven
 * leftover bits between calls. No method checks capacity, so callers consult FreeBytes first; an
 * overrun throws IndexOutOfRangeException.
 */
namespace Unity.IO.Compression
{
    // Writes bits (least significant first, as DEFLATE packs them) and whole bytes into a byte array.
    internal class OutputBuffer
    {
        private readonly byte[] byteBuffer;
        private int pos;
        private uint bitBuf;
        private int bitCount;

        public OutputBuffer(byte[] output)
        {
            byteBuffer = output;
        }

        public int BytesWritten
        {
            get { return pos; }
        }

        public int FreeBytes
        {
            get { return byteBuffer.Length - pos; }
        }

        public int BitsInBuffer
        {
            get { return bitCount; }
        }

        /// <summary>
        /// Writes little-endian and ignores any pending bits, so call FlushBits first when bits are
        /// held.
        /// </summary>
        public void WriteUInt16(ushort value)
        {
            byteBuffer[pos++] = (byte)value;
            byteBuffer[pos++] = (byte)(value >> 8);
        }

        public void WriteBits(int n, uint bits)
        {
            // bits must be zero above bit n. Example: with 3 pending bits, WriteBits(5, 0x16)
            // places the value at bits 3..7, bitCount reaches 8 and one byte is emitted.
            bitBuf |= bits << bitCount;
            bitCount += n;
            while (bitCount >= 8)
            {
                byteBuffer[pos++] = (byte)bitBuf;
                bitBuf >>= 8;
                bitCount -= 8;
            }
        }

        public void FlushBits()
        {
            if (bitCount > 0)
            {
                byteBuffer[pos++] = (byte)bitBuf;
            }
            bitBuf = 0;
            bitCount = 0;
        }

        public void WriteBytes(byte[] byteArray, int offset, int count)
        {
            FlushBits();
            System.Array.Copy(byteArray, offset, byteBuffer, pos, count);
            pos += count;
        }
    }
}
