// Stand-in for Mono.Android's Android.Graphics (Bitmap, BitmapFactory, Color) and the placeholder
// namespace Android.Graphics.Drawables. Decoding only reads image headers (JPEG/PNG) for their size.
using System;
using System.IO;

namespace Android.Graphics
{
    /// <summary>A decoded image: only its size is kept.</summary>
    public sealed class Bitmap : Java.Lang.Object
    {
        /// <summary>
        /// Keeps only the size and the file path, with no pixel data, unlike Android's Bitmap,
        /// which holds the decoded pixels.
        /// </summary>
        internal Bitmap(int w, int h, string path) { Width = w; Height = h; Caminho = path; }
        public int Width { get; }
        public int Height { get; }
        internal string Caminho { get; }
        public override string ToString() => Width + "x" + Height + " " + Path.GetFileName(Caminho);
    }

    public class BitmapFactory : Java.Lang.Object
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutHeight { get; set; }
            public int OutWidth { get; set; }
        }

        /// <summary>InJustDecodeBounds: fills OutWidth/OutHeight and returns null. Otherwise returns a Bitmap
        /// scaled down by the largest power of two not above InSampleSize; null for a missing or unreadable file.</summary>
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            // Only PNG and JPEG headers are recognised, so a GIF, WebP or BMP file gives null
            // here, where Android would decode it.
            var size = Imagens.LerTamanho(pathName);
            if (opts != null)
            {
                opts.OutWidth = size?.Item1 ?? -1;
                opts.OutHeight = size?.Item2 ?? -1;
                if (opts.InJustDecodeBounds) return null;
            }
            if (size == null) return null;
            int s = 1, n = opts?.InSampleSize ?? 1;
            while (s * 2 <= n) s *= 2;
            return new Bitmap(Math.Max(1, size.Item1 / s), Math.Max(1, size.Item2 / s), pathName);
        }
    }

    public struct Color
    {
        public Color(int r, int g, int b) { R = (byte)r; G = (byte)g; B = (byte)b; A = 255; }
        public byte R, G, B, A;
        public override string ToString() => $"#{R:X2}{G:X2}{B:X2}";
    }

    /// <summary>Stand-in only: image headers and the placeholder JPEG of the fake camera and gallery.</summary>
    internal static class Imagens
    {
        internal static Tuple<int, int> LerTamanho(string path)
        {
            try
            {
                if (path == null || !File.Exists(path)) return null;
                byte[] b;
                using (var f = File.OpenRead(path))
                {
                    b = new byte[Math.Min(f.Length, 1 << 20)];
                    int read = 0;
                    while (read < b.Length) { int r = f.Read(b, read, b.Length - read); if (r <= 0) break; read += r; }
                }
                if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
                    return Tuple.Create(Be32(b, 16), Be32(b, 20));
                if (b.Length >= 4 && b[0] == 0xFF && b[1] == 0xD8)
                {
                    int i = 2;
                    while (i + 9 < b.Length)
                    {
                        if (b[i] != 0xFF) { i++; continue; }
                        byte m = b[i + 1];
                        if (m == 0xFF) { i++; continue; }
                        if (m == 0xD8 || m == 0x01 || (m >= 0xD0 && m <= 0xD7)) { i += 2; continue; }
                        int len = (b[i + 2] << 8) | b[i + 3];
                        if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                            return Tuple.Create((b[i + 7] << 8) | b[i + 8], (b[i + 5] << 8) | b[i + 6]);
                        if (m == 0xDA || m == 0xD9) break;
                        i += 2 + len;
                    }
                }
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
            return null;
        }

        static int Be32(byte[] b, int i) => (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3];

        /// <summary>Writes a valid baseline grey JPEG of the given size (every 8x8 block is flat).</summary>
        internal static void EscreverJpeg(string path, int w, int h)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            using (var s = new MemoryStream())
            {
                void W(params int[] v) { foreach (var x in v) s.WriteByte((byte)x); }
                W(0xFF, 0xD8);
                W(0xFF, 0xDB, 0, 67, 0); for (int i = 0; i < 64; i++) W(1);
                W(0xFF, 0xC0, 0, 11, 8, h >> 8, h & 255, w >> 8, w & 255, 1, 1, 0x11, 0);
                foreach (int tc in new[] { 0x00, 0x10 })
                {
                    W(0xFF, 0xC4, 0, 20, tc, 1); for (int i = 1; i < 16; i++) W(0); W(0);
                }
                W(0xFF, 0xDA, 0, 8, 1, 1, 0x00, 0, 63, 0);
                long bits = 2L * ((w + 7) / 8) * ((h + 7) / 8);
                long full = bits / 8;
                for (long i = 0; i < full; i++) W(0);
                int restBits = (int)(bits % 8);
                if (restBits > 0) W(0xFF >> restBits);
                W(0xFF, 0xD9);
                File.WriteAllBytes(path, s.ToArray());
            }
        }
    }
}

namespace Android.Graphics.Drawables { public class Drawable : Java.Lang.Object { } }
