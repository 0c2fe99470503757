// Stand-in for the LZMA SDK's decoder (SevenZip.Compression.LZMA.Decoder): each Code call is handed on to SharpCompress's LZMA decoder with the properties that were set.
using System.IO;

namespace SevenZip
{
    /// <summary>The progress receiver that Code takes; the callers pass null.</summary>
    public interface ICodeProgress
    {
    }
}

namespace SevenZip.Compression.LZMA
{
    public class Decoder
    {
        private byte[] m_properties;

        /// <summary>The 5 property bytes that head LZMA data (lc/lp/pb and dictionary size).</summary>
        public void SetDecoderProperties(byte[] properties)
        {
            m_properties = properties;
        }

        /// <summary>Decodes outSize bytes from the LZMA data at inStream's position into outStream.
        /// inStream is left just past that data, so that pieces coded one after another in one stream
        /// can be decoded with one Decoder, one Code call a piece.</summary>
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            // SharpCompress's decoder keeps its window from one call to the next; each piece here is coded on its own.
            SharpCompress.Compressors.LZMA.Decoder decoder = new SharpCompress.Compressors.LZMA.Decoder();
            decoder.SetDecoderProperties(m_properties);
            decoder.Code(inStream, outStream, inSize, outSize, null);
        }
    }
}
