// Stand-in for the OpenGLES managed wrapper library (Texture), backed by Mesa's libGLESv1_CM.so.1.
// The image is decoded with System.Drawing and uploaded as GL_RGBA / GL_UNSIGNED_BYTE.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace OpenGLES
{
    public class Texture
    {
        const uint GL_TEXTURE_2D = 0x0DE1, GL_TEXTURE_MIN_FILTER = 0x2801, GL_TEXTURE_MAG_FILTER = 0x2800;
        const uint GL_RGBA = 0x1908, GL_UNSIGNED_BYTE = 0x1401;
        const int GL_LINEAR = 0x2601;

        uint name;

        /// <summary>The GL texture name.</summary>
        public uint Name { get { return name; } }

        Texture() { }

        /// <summary>
        /// Decodes the whole stream (read from its start, as the wrapper read the whole buffer) and
        /// makes a 2D texture of it, bound to GL_TEXTURE_2D on return. Row 0 is the image's top row.
        /// isTransparent keeps the image's alpha (the wrapper's 32-bit ARGB path); otherwise the
        /// texture is opaque (the wrapper used RGB565 there).
        /// </summary>
        public static unsafe Texture LoadStream(Stream bitmapStream, bool isTransparent)
        {
            if (bitmapStream.CanSeek)
                bitmapStream.Position = 0;
            using (Bitmap bmp = new Bitmap(bitmapStream))
            {
                int w = bmp.Width, h = bmp.Height;
                byte[] rgba = new byte[w * h * 4];
                BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                try
                {
                    for (int y = 0; y < h; y++)
                    {
                        byte* row = (byte*)data.Scan0 + y * data.Stride; // B, G, R, A in memory
                        for (int x = 0, o = y * w * 4; x < w; x++, o += 4)
                        {
                            rgba[o] = row[x * 4 + 2];
                            rgba[o + 1] = row[x * 4 + 1];
                            rgba[o + 2] = row[x * 4];
                            rgba[o + 3] = isTransparent ? row[x * 4 + 3] : (byte)255;
                        }
                    }
                }
                finally { bmp.UnlockBits(data); }

                Texture tex = new Texture();
                uint id;
                gl.GenTextures(1, &id);
                tex.name = id;
                gl.BindTexture(GL_TEXTURE_2D, id);
                gl.TexParameteri(GL_TEXTURE_2D, GL_TEXTURE_MIN_FILTER, GL_LINEAR);
                gl.TexParameteri(GL_TEXTURE_2D, GL_TEXTURE_MAG_FILTER, GL_LINEAR);
                fixed (byte* p = rgba)
                    gl.TexImage2D(GL_TEXTURE_2D, 0, (int)GL_RGBA, w, h, 0, GL_RGBA, GL_UNSIGNED_BYTE, (IntPtr)p);
                return tex;
            }
        }
    }
}
