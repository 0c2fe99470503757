// Stand-in for the Unity engine's Texture, Texture2D, RenderTexture and Sprite: images are not decoded
// into pixels. A Texture2D keeps the bytes it was loaded from and reads its size from a PNG or JPEG
// header; encoding gives those bytes back. A blank texture has no bytes.
namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3
    }

    public class Texture : Object
    {
        internal int m_width;
        internal int m_height;

        public int width
        {
            get { return m_width; }
        }

        public int height
        {
            get { return m_height; }
        }
    }

    public class Texture2D : Texture
    {
        private byte[] m_bytes = new byte[0];

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            m_width = width;
            m_height = height;
        }

        /// <summary>Keeps the image bytes and takes the size from their header; false if they are no PNG or JPEG.</summary>
        public bool LoadImage(byte[] data)
        {
            int w;
            int h;
            if (data == null || !ReadSize(data, out w, out h))
            {
                return false;
            }
            m_bytes = data;
            m_width = w;
            m_height = h;
            return true;
        }

        public byte[] EncodeToPNG()
        {
            return m_bytes;
        }

        public byte[] EncodeToJPG()
        {
            return m_bytes;
        }

        private static int Big16(byte[] d, int i)
        {
            return (d[i] << 8) | d[i + 1];
        }

        private static bool ReadSize(byte[] d, out int w, out int h)
        {
            w = 0;
            h = 0;
            // PNG: signature, then the IHDR chunk with width and height
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 0x50 && d[2] == 0x4E && d[3] == 0x47)
            {
                w = (Big16(d, 16) << 16) | Big16(d, 18);
                h = (Big16(d, 20) << 16) | Big16(d, 22);
                return true;
            }
            // JPEG: walk the segments to the first start-of-frame
            if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < d.Length && d[i] == 0xFF)
                {
                    byte marker = d[i + 1];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        h = Big16(d, i + 5);
                        w = Big16(d, i + 7);
                        return true;
                    }
                    i += 2 + Big16(d, i + 2);
                }
            }
            return false;
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            m_width = width;
            m_height = height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public Vector2 pivot;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite sprite = new Sprite();
            sprite.name = texture == null ? string.Empty : texture.name;
            sprite.texture = texture;
            sprite.rect = rect;
            sprite.pivot = pivot;
            return sprite;
        }
    }
}
