// Stand-in for ZOutputStream of the zlib.net library (zlib.net.dll, namespace zlib), which no
// registry serves: a stream that writes zlib data (RFC 1950). Made with a level, it compresses what
// is written to it; made without one, it takes zlib data and writes out what it holds. The deflate
// work is done by System.IO.Compression.
using System;
using System.IO;
using System.IO.Compression;

namespace zlib
{
    public class ZOutputStream : Stream
    {
        private readonly Stream output;
        private readonly DeflateStream deflater;
        private readonly MemoryStream compressed;
        private uint adlerA = 1;
        private uint adlerB;
        private bool finished;

        /// <summary>Inflates: zlib data written here comes out of the stream as the bytes it holds.</summary>
        public ZOutputStream(Stream output)
        {
            this.output = output;
            compressed = new MemoryStream();
        }

        /// <summary>Deflates what is written, at a level from 0 (store) to 9 (smallest), -1 for the default.</summary>
        public ZOutputStream(Stream output, int level)
        {
            this.output = output;
            // zlib header: deflate with a 32 KiB window, default level, no dictionary
            output.WriteByte(0x78);
            output.WriteByte(0x9C);
            deflater = new DeflateStream(output, level == 0 ? CompressionLevel.NoCompression
                : level >= 1 && level <= 3 ? CompressionLevel.Fastest : CompressionLevel.Optimal, true);
        }

        public override bool CanRead => false;

        public override bool CanSeek => false;

        public override bool CanWrite => !finished;

        public override long Length => throw new NotSupportedException();

        public override long Position
        {
            get => throw new NotSupportedException();
            set => throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (deflater == null)
            {
                compressed.Write(buffer, offset, count);
                return;
            }
            Adler(buffer, offset, count);
            deflater.Write(buffer, offset, count);
        }

        public override void Flush()
        {
            deflater?.Flush();
            output.Flush();
        }

        /// <summary>Writes the end of the zlib data, or the inflated bytes of what was written.</summary>
        private void Finish()
        {
            if (finished)
            {
                return;
            }
            finished = true;
            if (deflater != null)
            {
                deflater.Dispose();
                uint adler = (adlerB << 16) | adlerA;
                output.Write(new[] { (byte)(adler >> 24), (byte)(adler >> 16), (byte)(adler >> 8), (byte)adler }, 0, 4);
            }
            else
            {
                byte[] data = compressed.ToArray();
                if (data.Length < 6 || (data[0] & 0x0F) != 8 || ((data[0] << 8) | data[1]) % 31 != 0)
                {
                    throw new IOException("incorrect header check");
                }
                byte[] buffer = new byte[8192];
                using (DeflateStream inflater = new DeflateStream(new MemoryStream(data, 2, data.Length - 6), CompressionMode.Decompress))
                {
                    int read;
                    while ((read = inflater.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        Adler(buffer, 0, read);
                        output.Write(buffer, 0, read);
                    }
                }
                int end = data.Length - 4;
                uint expected = ((uint)data[end] << 24) | ((uint)data[end + 1] << 16) | ((uint)data[end + 2] << 8) | data[end + 3];
                if (expected != ((adlerB << 16) | adlerA))
                {
                    throw new IOException("incorrect data check");
                }
            }
            output.Flush();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Finish();
            }
            base.Dispose(disposing);
        }

        public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();

        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();

        public override void SetLength(long value) => throw new NotSupportedException();

        private void Adler(byte[] buffer, int offset, int count)
        {
            for (int i = offset; i < offset + count; i++)
            {
                adlerA = (adlerA + buffer[i]) % 65521;
                adlerB = (adlerB + adlerA) % 65521;
            }
        }
    }
}
