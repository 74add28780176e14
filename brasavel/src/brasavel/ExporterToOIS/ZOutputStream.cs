/*
 * Stand-in for the zlib.net (ComponentAce) ZOutputStream and zlibConst that OisExporter uses; that
 * library is not served, so this adapter hands on to DotNetZip's Ionic.Zlib.ZlibStream. Output stays
 * zlib format (RFC 1950). With a level the stream deflates what is written to it, without one it
 * inflates; finish() ends the zlib stream and leaves the underlying stream open.
 */
using System;
using System.IO;
using Ionic.Zlib;

namespace zlib
{
    public static class zlibConst
    {
        public const int Z_DEFAULT_COMPRESSION = -1;
    }

    public class ZOutputStream : Stream
    {
        private readonly ZlibStream zstream;
        private bool finished;

        /// <summary>Inflates the zlib data written to it into output.</summary>
        public ZOutputStream(Stream output)
        {
            zstream = new ZlibStream(output, CompressionMode.Decompress, true);
        }

        /// <summary>Deflates the data written to it into output at the given level (-1 = default).</summary>
        public ZOutputStream(Stream output, int level)
        {
            CompressionLevel zlevel = level < 0 ? CompressionLevel.Default : (CompressionLevel)level;
            zstream = new ZlibStream(output, CompressionMode.Compress, zlevel, true);
        }

        public void finish()
        {
            if (!finished)
            {
                finished = true;
                zstream.Close();
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            zstream.Write(buffer, offset, count);
        }

        public override void Flush()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                finish();
            }
            base.Dispose(disposing);
        }

        public override bool CanRead { get { return false; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return !finished; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }
}
