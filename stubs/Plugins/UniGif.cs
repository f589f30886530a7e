// Stands in for the UniGif plug-in (old v1 API): reads a GIF's blocks for its size, loop count and frame delays; frames are blank textures of the logical screen size.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class UniGif
{
    public class GifTexture
    {
        public Texture2D texture2d;
        public float delaySec;
        public GifTexture(Texture2D texture2d, float delaySec) { this.texture2d = texture2d; this.delaySec = delaySec; }
    }

    /// <summary>Decodes over a frame, then calls cb(frames, loopCount, width, height). Nothing is called back for data that is
    /// not a GIF or has no image. loopCount: 0 loops for ever, -1 when the GIF has no NETSCAPE loop block.</summary>
    public static IEnumerator GetTextureListCoroutine(MonoBehaviour mb, byte[] bytes, Action<List<GifTexture>, int, int, int> cb,
        FilterMode filterMode = FilterMode.Bilinear, TextureWrapMode wrapMode = TextureWrapMode.Clamp, bool debugLog = false)
    {
        yield return null;
        List<GifTexture> frames;
        int loop, width, height;
        string error = Parse(bytes, out frames, out loop, out width, out height);
        if (error != null)
        {
            if (debugLog) Console.WriteLine("UniGif: " + error);
            yield break;
        }
        if (cb != null) cb(frames, loop, width, height);
    }

    static string Parse(byte[] d, out List<GifTexture> frames, out int loop, out int width, out int height)
    {
        frames = new List<GifTexture>();
        loop = -1;
        width = height = 0;
        if (d == null || d.Length < 13 || d[0] != 'G' || d[1] != 'I' || d[2] != 'F') return "not a GIF";
        width = d[6] | (d[7] << 8);
        height = d[8] | (d[9] << 8);
        int i = 13;
        if ((d[10] & 0x80) != 0) i += 3 << ((d[10] & 7) + 1); // global colour table
        float delay = 0;
        try
        {
            while (i < d.Length)
            {
                byte block = d[i++];
                if (block == 0x3B) break; // trailer
                if (block == 0x21)
                {
                    byte label = d[i++];
                    if (label == 0xF9 && d[i] >= 4) delay = (d[i + 2] | (d[i + 3] << 8)) / 100f; // graphic control extension
                    if (label == 0xFF && d[i] == 11 && System.Text.Encoding.ASCII.GetString(d, i + 1, 8) == "NETSCAPE"
                        && d[i + 12] >= 3 && d[i + 13] == 1)
                        loop = d[i + 14] | (d[i + 15] << 8);
                    i = SkipSubBlocks(d, i);
                }
                else if (block == 0x2C)
                {
                    byte packed = d[i + 8];
                    i += 9;
                    if ((packed & 0x80) != 0) i += 3 << ((packed & 7) + 1); // local colour table
                    i++; // LZW minimum code size
                    i = SkipSubBlocks(d, i);
                    var tex = new Texture2D(width, height) { name = "gif frame " + frames.Count };
                    // A zero delay is shown as 0.1 s, as browsers do.
                    frames.Add(new GifTexture(tex, delay > 0 ? delay : 0.1f));
                    delay = 0;
                }
                else return "bad block 0x" + block.ToString("X2") + " at " + (i - 1);
            }
        }
        catch (IndexOutOfRangeException) { /* truncated file: keep the frames read so far */ }
        return frames.Count > 0 ? null : "no image in GIF";
    }

    static int SkipSubBlocks(byte[] d, int i)
    {
        while (d[i] != 0) i += d[i] + 1;
        return i + 1;
    }
}
