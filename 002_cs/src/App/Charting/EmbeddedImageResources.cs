/*
 * Holds two small images as raw bytes in nested classes and turns each into an image object on
 * first request, using the ImageConverter the caller passes. The result is cached in a static
 * field, so later calls return the same object whatever converter they pass.
 */
namespace App.Charting
{
    using System.Runtime.CompilerServices;
    internal class EmbeddedImageResources
    {
        internal class SmallGifResource
        {
            public SmallGifResource()
            {
            }
            private static byte[] imageData = new byte[]{71, 73, 70, 56, 57, 97, 9, 0, 9, 0, 128, 0, 0, 255, 0, 0, 255, 255, 255, 33, 249, 4, 1, 0, 0, 1, 0, 44, 0, 0, 0, 0, 9, 0, 9, 0, 0, 2, 17, 140, 129, 166, 129, 176, 151, 94, 83, 173, 38, 27, 89, 149, 121, 57, 85, 0, 0, 59};
            private static object image = null;
            /// <summary>The picture (read once from its GIF bytes).</summary>
            internal static object GetImage(System.Drawing.ImageConverter converter)
            {
                if (image == null)
                {
                    // Only the first call converts. If the conversion yields null, the next call
                    // converts again.
                    image = converter.ConvertFrom(imageData);
                }
                return image;
            }
        }
        internal class LargeGifResource
        {
            public LargeGifResource()
            {
            }
            private static byte[] imageData = new byte[]{71, 73, 70, 56, 57, 97, 9, 0, 9, 0, 128, 0, 0, 0, 128, 0, 255, 255, 255, 33, 249, 4, 1, 0, 0, 1, 0, 44, 0, 0, 0, 0, 9, 0, 9, 0, 0, 2, 17, 140, 3, 167, 192, 138, 220, 12, 156, 111, 194, 115, 93, 94, 145, 39, 83, 0, 0, 59};
            private static object image = null;
            /// <summary>The picture (read once from its GIF bytes).</summary>
            internal static object GetImage(System.Drawing.ImageConverter converter)
            {
                if (image == null)
                {
                    image = converter.ConvertFrom(imageData);
                }
                return image;
            }
        }
    }
}
