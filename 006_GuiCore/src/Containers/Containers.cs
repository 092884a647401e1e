using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Containers
{
    /// <summary>
    /// The embedded pictures of the program were lost: each is a blank (transparent) placeholder of its size,
    /// made as the bytes of a PNG picture or an ICO icon and read through the converter the caller gives.
    /// </summary>
    internal static class BlankImage
    {
        internal static byte[] Png(int width, int height)
        {
            using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// An icon file of one transparent 32-bit picture
        /// </summary>
        internal static byte[] Ico(int size)
        {
            int maskStride = ((size + 31) / 32) * 4;
            int imageSize = 40 + size * size * 4 + maskStride * size;
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                writer.Write((short)0);
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write((byte)size);
                writer.Write((byte)size);
                writer.Write((byte)0);
                writer.Write((byte)0);
                writer.Write((short)1);
                writer.Write((short)32);
                writer.Write(imageSize);
                writer.Write(22);
                writer.Write(40);
                writer.Write(size);
                writer.Write(size * 2);
                writer.Write((short)1);
                writer.Write((short)32);
                writer.Write(0);
                writer.Write(size * size * 4 + maskStride * size);
                writer.Write(0);
                writer.Write(0);
                writer.Write(0);
                writer.Write(0);
                writer.Write(new byte[size * size * 4]);
                byte[] mask = new byte[maskStride * size];
                for (int i = 0; i < mask.Length; i++)
                {
                    mask[i] = 0xFF;
                }
                writer.Write(mask);
                writer.Flush();
                return stream.ToArray();
            }
        }
    }

    internal partial class ContainerGroup
    {
        /// <summary>link: LinkCode.Orange, 16x16</summary>
        internal class cg
        {
            internal static object bch(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Png(16, 16));
            }
        }

        /// <summary>link: LinkCode.Purple, 16x16</summary>
        internal class ch
        {
            internal static object bck(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Png(16, 16));
            }
        }

        /// <summary>link: LinkCode.Gray, 16x16</summary>
        internal class ci
        {
            internal static object bcn(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Png(16, 16));
            }
        }

        /// <summary>link: LinkCode.Yellow, 16x16</summary>
        internal class cj
        {
            internal static object bcq(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Png(16, 16));
            }
        }

        /// <summary>link: LinkCode.None, 16x16</summary>
        internal class ck
        {
            internal static object bct(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Png(16, 16));
            }
        }

        /// <summary>link: LinkCode.Red, 16x16</summary>
        internal class cl
        {
            internal static object bcw(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Png(16, 16));
            }
        }

        /// <summary>link: LinkCode.Green, 16x16</summary>
        internal class cm
        {
            internal static object bcz(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Png(16, 16));
            }
        }

        /// <summary>link: LinkCode.Red (second), 16x16</summary>
        internal class cn
        {
            internal static object bdc(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Png(16, 16));
            }
        }

        /// <summary>link: LinkCode.Blue, 16x16</summary>
        internal class co
        {
            internal static object bdf(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Png(16, 16));
            }
        }

        /// <summary>title: maximized state, 12x12</summary>
        internal class cp
        {
            internal static object bdi(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Png(12, 12));
            }
        }

        /// <summary>title: minimized state, 12x12</summary>
        internal class cq
        {
            internal static object bdl(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Png(12, 12));
            }
        }

        /// <summary>title: minimize, 12x12</summary>
        internal class cr
        {
            internal static object bdo(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Png(12, 12));
            }
        }

        /// <summary>title: rename, 12x12</summary>
        internal class cs
        {
            internal static object bdr(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Png(12, 12));
            }
        }

        /// <summary>title: close docked, 12x12</summary>
        internal class cu
        {
            internal static object bdx(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Png(12, 12));
            }
        }

        /// <summary>title: dock, 12x12</summary>
        internal class cv
        {
            internal static object bea(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Png(12, 12));
            }
        }

        /// <summary>title: close, 12x12</summary>
        internal class cx
        {
            internal static object beg(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Png(12, 12));
            }
        }

        /// <summary>column: filter mark, 9x9</summary>
        internal class cy
        {
            internal static object bej(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Png(9, 9));
            }
        }

        /// <summary>column: sorted descending, 9x9</summary>
        internal class cz
        {
            internal static object bem(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Png(9, 9));
            }
        }

        /// <summary>column: sorted ascending, 9x9</summary>
        internal class da
        {
            internal static object bep(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Png(9, 9));
            }
        }

        /// <summary>login banner, 420x60</summary>
        internal class dg
        {
            internal static object bfh(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Png(420, 60));
            }
        }

        /// <summary>login picture, 420x60</summary>
        internal partial class EmbeddedImages
        {
            internal static object bfk(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Png(420, 60));
            }
        }

        /// <summary>logo of the about window and of the empty main window, 100x100</summary>
        internal class Container2
        {
            internal static object bfn(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Png(100, 100));
            }
        }
    }

    internal class fw
    {
        /// <summary>program icon, 32x32 icon</summary>
        internal class fx
        {
            internal static object cka(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Ico(32));
            }
        }

        /// <summary>connection: connected, 16x16 icon</summary>
        internal class fz
        {
            internal static object ckg(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Ico(16));
            }
        }

        /// <summary>connection: connecting, 16x16 icon</summary>
        internal class ga
        {
            internal static object ckj(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Ico(16));
            }
        }

        /// <summary>connection: not connected, 16x16 icon</summary>
        internal class gb
        {
            internal static object ckm(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Ico(16));
            }
        }

        /// <summary>message: error, 32x32 icon</summary>
        internal class gc
        {
            internal static object ckp(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Ico(32));
            }
        }

        /// <summary>message: information, 32x32 icon</summary>
        internal class gd
        {
            internal static object cks(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Ico(32));
            }
        }

        /// <summary>message: question, 32x32 icon</summary>
        internal class ge
        {
            internal static object ckv(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Ico(32));
            }
        }

        /// <summary>message: default, 32x32 icon</summary>
        internal class gf
        {
            internal static object cky(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Ico(32));
            }
        }

        /// <summary>message: warning, 32x32 icon</summary>
        internal class gg
        {
            internal static object clb(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Ico(32));
            }
        }

        /// <summary>help, 16x16 icon</summary>
        internal class hk
        {
            internal static object cok(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Ico(16));
            }
        }
    }

    /// <summary>
    /// Icons of the nine panel actions of the toolbar, 16x16
    /// </summary>
    internal class PanelIcons
    {
        internal class Icon1
        {
            internal static object Create(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Ico(16));
            }
        }

        internal class Icon2
        {
            internal static object Create(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Ico(16));
            }
        }

        internal class Icon3
        {
            internal static object Create(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Ico(16));
            }
        }

        internal class Icon4
        {
            internal static object Create(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Ico(16));
            }
        }

        internal class Icon5
        {
            internal static object Create(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Ico(16));
            }
        }

        internal class Icon6
        {
            internal static object Create(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Ico(16));
            }
        }

        internal class Icon7
        {
            internal static object Create(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Ico(16));
            }
        }

        internal class Icon8
        {
            internal static object Create(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Ico(16));
            }
        }

        internal class Icon9
        {
            internal static object Create(TypeConverter converter)
            {
                return converter.ConvertFrom(BlankImage.Ico(16));
            }
        }
    }
}
