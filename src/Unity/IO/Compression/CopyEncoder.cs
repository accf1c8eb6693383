using System;
using System.Diagnostics.Contracts;

namespace Unity.IO.Compression
{
    internal class CopyEncoder
    {
        //block type occupies 3 bit, Copy block starts from the next byte after padding
        //the copy block itself consists of 4 bytes header (LEN and NLEN) and LEN bytes of data

        private const int PaddingSize = 5; //maximum number of bits required to flush current bit buffer

        //number of bytes is limited to 65535
        //otherwise there is no way to distinguish it from a normal block
        private const int MaxUncompressedBlockSize = 65536;

        public CopyEncoder() { }

        public void GetBlock(DeflateInput input, OutputBuffer output, bool isFinal)
        {
            var len = 0;
            if (input != null)
            {
                // Keeps room for the padding bits and the bits already buffered so the header and
                // data fit in the output.
                len = Math.Min(input.Count, output.FreeBytes - PaddingSize - output.BitsInBuffer);
                //do not allow 65535 bytes blocks because we cannot distinguish them from normal blocks
                if (len > MaxUncompressedBlockSize - PaddingSize)
                {
                    len = MaxUncompressedBlockSize - PaddingSize;
                }
            }

            if (isFinal)
            {
                // The 3 bits hold the final-block flag followed by block type 00. Writing 1 sets
                // only the final flag.
                output.WriteBits(3, 1);
            }
            else
            {
                output.WriteBits(3, 0);
            }
            // Stored blocks begin on a byte boundary, so the bit buffer is padded out before LEN
            // and NLEN.
            output.FlushBits();
            WriteLenNLen((ushort)len, output);
            if (input != null && len > 0)
            {
                //copy bytes
                output.WriteBytes(input.Buffer, input.StartIndex, len);
                input.ConsumeBytes(len);
            }
        }

        private void WriteLenNLen(ushort len, OutputBuffer output)
        {
            output.WriteUInt16(len);
            // NLEN is the ones' complement of LEN. For example, LEN 0x0005 gives NLEN 0xFFFA,
            // which a reader uses to check the header.
            var nLen = (ushort)~len;
            output.WriteUInt16(nLen);
        }
    }
}
