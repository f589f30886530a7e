// Stands in for the project's modified MMT.MobileMovieTexture plug-in (Ogg Theora video texture): reads the video's size, decodes nothing, records draws like a texture named after the path.
using System;
using System.IO;
using UnityEngine;

namespace MMT
{
    public class MobileMovieTexture : MonoBehaviour
    {
        Texture2D m_Frame;
        bool m_Disposed;

        public string Path { get; set; }
        public int width { get { return m_Frame == null ? 0 : m_Frame.width; } }
        public int height { get { return m_Frame == null ? 0 : m_Frame.height; } }

        /// <summary>Opens the file and takes the picture size from its Theora identification header.</summary>
        public void Start()
        {
            int w = 0, h = 0;
            try
            {
                byte[] head = new byte[Math.Min(64 * 1024, (int)new FileInfo(Path).Length)];
                using (var f = File.OpenRead(Path)) f.Read(head, 0, head.Length);
                for (int i = 0; i + 22 < head.Length; i++)
                {
                    if (head[i] == 0x80 && head[i + 1] == 't' && head[i + 2] == 'h' && head[i + 3] == 'e' && head[i + 4] == 'o'
                        && head[i + 5] == 'r' && head[i + 6] == 'a')
                    {
                        // After "\x80theora": 3 version bytes, 16-bit frame size in macroblocks, then 24-bit picture width and height.
                        w = (head[i + 14] << 16) | (head[i + 15] << 8) | head[i + 16];
                        h = (head[i + 17] << 16) | (head[i + 18] << 8) | head[i + 19];
                        break;
                    }
                }
            }
            catch (Exception) { }
            m_Frame = new Texture2D(w, h) { name = Path };
        }

        public void Draw_MT(Rect r)
        {
            if (!IsDisposed_MT() && m_Frame != null) GUI.DrawTexture(r, m_Frame);
        }

        public void Draw_MT(Rect r, Rect texCoords)
        {
            if (!IsDisposed_MT() && m_Frame != null) GUI.DrawTextureWithTexCoords(r, m_Frame, texCoords);
        }

        public bool IsDisposed_MT() { return m_Disposed; }

        public void Dispose() { m_Disposed = true; m_Frame = null; }
    }
}
