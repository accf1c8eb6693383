/*
 * Writes text as stored deflate blocks with CopyEncoder into an OutputBuffer, in two calls: the
 * first 20 bytes as a non-final block, then the rest as the final block. The bytes written are
 * decompressed with DeflateStream from System.IO.Compression and must match the text. Count is
 * checked as 0 at the end, so the encoder used up all the input it was given.
 */
using System.IO;
using System.IO.Compression;
using Unity.IO.Compression;
using Xunit;

namespace Tests.Unity
{
    public class CopyEncoderTests
    {
        private static byte[] Inflate(byte[] data, int length)
        {
            // Only the first length bytes are decompressed, which is the encoder's BytesWritten,
            // so the unused zero bytes of the 256-byte buffer are never read.
            using (var stream = new DeflateStream(new MemoryStream(data, 0, length), CompressionMode.Decompress))
            using (var result = new MemoryStream())
            {
                stream.CopyTo(result);
                return result.ToArray();
            }
        }

        [Fact]
        public void StoredBlocksReadBackAsTheInput()
        {
            var text = System.Text.Encoding.ASCII.GetBytes("stored deflate block, written by the copy encoder");
            var buffer = new byte[256];
            var output = new OutputBuffer(buffer);
            var input = new DeflateInput { Buffer = text, StartIndex = 0, Count = 20 };
            var encoder = new CopyEncoder();

            // The false argument marks this first block as not the last.
            encoder.GetBlock(input, output, false);
            // Raising Count by the remaining length lets the second call take the 30 bytes that
            // follow the first 20.
            input.Count += text.Length - 20;
            // The true argument marks the final block, which ends the deflate stream for the
            // decompressor.
            encoder.GetBlock(input, output, true);

            Assert.Equal(0, input.Count);
            Assert.Equal(text, Inflate(buffer, output.BytesWritten));
        }
    }
}
