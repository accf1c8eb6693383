namespace Unity.IO.Compression
{
    // The bytes still waiting to be encoded: a window of Count bytes of Buffer from StartIndex.
    internal class DeflateInput
    {
        public byte[] Buffer { get; set; }

        public int Count { get; set; }

        public int StartIndex { get; set; }

        public void ConsumeBytes(int n)
        {
            StartIndex += n;
            Count -= n;
        }
    }
}
