// Stands in for UnityEngine's Texture, Texture2D and Resources: textures keep a size and pixels; no art ships, so Resources.Load gives named blank placeholders.
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] m_Pixels; // allocated on first write; blank (clear) until then
        readonly object m_Lock = new object();

        public Texture2D(int width, int height) { this.width = Math.Max(0, width); this.height = Math.Max(0, height); }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }

        public void SetPixel(int x, int y, Color color)
        {
            lock (m_Lock)
            {
                if (x < 0 || y < 0 || x >= width || y >= height) return;
                if (m_Pixels == null) m_Pixels = new Color[width * height];
                m_Pixels[y * width + x] = color;
            }
        }

        public Color GetPixel(int x, int y)
        {
            lock (m_Lock)
            {
                if (m_Pixels == null || width == 0 || height == 0) return Color.clear;
                x = Math.Max(0, Math.Min(width - 1, x));
                y = Math.Max(0, Math.Min(height - 1, y));
                return m_Pixels[y * width + x];
            }
        }

        public void SetPixels(Color[] colors)
        {
            lock (m_Lock)
            {
                if (colors == null || colors.Length < width * height)
                    throw new ArgumentException("Array size must be at least width*height");
                m_Pixels = new Color[width * height];
                Array.Copy(colors, m_Pixels, m_Pixels.Length);
            }
        }

        public bool Resize(int width, int height)
        {
            lock (m_Lock) { this.width = width; this.height = height; m_Pixels = null; }
            return true;
        }

        public void Apply() { }

        /// <summary>Reads the size from a PNG, JPEG or GIF header; other data leaves the texture as it is and gives false.</summary>
        public bool LoadImage(byte[] data)
        {
            int w, h;
            if (!ImageSize(data, out w, out h)) return false;
            lock (m_Lock) { width = w; height = h; m_Pixels = null; }
            return true;
        }

        internal static bool ImageSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d == null || d.Length < 10) return false;
            // PNG: signature, then the IHDR chunk with big-endian width and height.
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            {
                w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return w > 0 && h > 0;
            }
            // GIF: logical screen size, little-endian.
            if (d[0] == 'G' && d[1] == 'I' && d[2] == 'F')
            {
                w = d[6] | (d[7] << 8); h = d[8] | (d[9] << 8);
                return w > 0 && h > 0;
            }
            // JPEG: walk the segments up to a start-of-frame marker.
            if (d[0] == 0xFF && d[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < d.Length)
                {
                    if (d[i] != 0xFF) { i++; continue; }
                    byte m = d[i + 1];
                    if (m == 0xFF) { i++; continue; }
                    if (m == 0xD8 || m == 0x01 || (m >= 0xD0 && m <= 0xD7)) { i += 2; continue; }
                    int len = (d[i + 2] << 8) | d[i + 3];
                    if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                    {
                        h = (d[i + 5] << 8) | d[i + 6];
                        w = (d[i + 7] << 8) | d[i + 8];
                        return w > 0 && h > 0;
                    }
                    if (m == 0xD9 || m == 0xDA) return false;
                    i += 2 + len;
                }
            }
            return false;
        }
    }

    public static class Resources
    {
        public const int PlaceholderSize = 64;

        /// <summary>A blank 64x64 Texture2D named after the path for images; null for anything else (fonts).</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance != null && systemTypeInstance.IsAssignableFrom(typeof(Texture2D)))
                return new Texture2D(PlaceholderSize, PlaceholderSize) { name = path };
            return null;
        }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }
}
