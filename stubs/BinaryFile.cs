// Stand-in for the Basic4PPC BinaryFile library (BinaryFile.dll): reads image records
// (Int32 little-endian length + image file bytes) and raw bytes from a stream, writes raw bytes.
using System.Drawing;
using System.IO;
using System.Text;

namespace BinaryFile
{
    public class BinaryFile
    {
        private readonly Stream stream;
        private readonly BinaryReader reader;

        public BinaryFile(Stream stream, bool ascii)
        {
            this.stream = stream;
            Encoding encoding = ascii ? Encoding.ASCII : Encoding.UTF8;
            if (stream.CanRead)
                reader = new BinaryReader(stream, encoding);
        }

        public Bitmap RetrieveImage()
        {
            int length = reader.ReadInt32();
            using (var ms = new MemoryStream(reader.ReadBytes(length)))
            using (var image = new Bitmap(ms))
            {
                return new Bitmap(image);
            }
        }

        public int ReadBytes(byte[] buffer, int count)
        {
            return stream.Read(buffer, 0, count);
        }

        public void WriteBytes(byte[] buffer, int start, int count)
        {
            stream.Write(buffer, start, count);
        }
    }
}
