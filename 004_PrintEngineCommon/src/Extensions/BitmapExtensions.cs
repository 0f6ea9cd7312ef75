using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using System.Windows.Media;

namespace PrintEngine.Common.Extensions
{
    public static class BitmapExtensions
    {
        public static BitmapSource ToBitmapSource(this Bitmap bitmap)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // A round trip through a BMP stream. BitmapCacheOption.OnLoad decodes the image
                // right away, so the stream can be disposed before the method returns.
                bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                ms.Position = 0;
                BitmapFrame wpfBitmap = BitmapFrame.Create(ms, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                // Freezing makes the image read-only and usable from other threads.
                wpfBitmap.Freeze();
                return wpfBitmap;
            }
        }

        public static IEnumerable<System.Windows.Media.Color> GetColors(this BitmapImage source)
        {
            if (source == null)
            {
                return new System.Windows.Media.Color[] { };
            }
            System.Windows.Media.Color[] ignoreColors = new[] { System.Windows.Media.Color.FromArgb(0, 0, 0, 0) };
            // Only 24- and 32-bit formats are read. Other formats give an empty result instead of
            // throwing.
            int[] bytesPerPixelValidRange = new [] {3, 4};

            //calculates the number of bytes per pixel
            int bytesPerPixel = source.Format.BitsPerPixel / 8;

            if (!bytesPerPixelValidRange.Contains(bytesPerPixel))
            {
                return new System.Windows.Media.Color[] { };
            }

            // Rows are copied without stride padding, so every byte belongs to a pixel.
            int stride = source.PixelWidth * bytesPerPixel;
            //Pixels is an array of all loaded pixels of the provided image.
            byte[] pixels = new byte[source.PixelHeight * stride];

            source.CopyPixels(pixels, stride, 0);

            if (pixels == null || pixels.Length == 0)
            {
                return new System.Windows.Media.Color[] { };
            }

            // Caps the scan at 125000 pixels. Larger images are only partly sampled, from the top
            // rows.
            const int maxPixelCount = 125000;
            int totalColorLength = maxPixelCount * bytesPerPixel;
            //Make sure we don't throw an exception by reading too many bytes. 
            if (maxPixelCount * bytesPerPixel > pixels.Length)
            {
                //find the largest number of bytes, that are multiples of bytesPerPixel
                if (pixels.Length % bytesPerPixel != 0)
                {
                    // Example: 10 bytes at 3 bytes per pixel scans 9 bytes, that is 3 pixels.
                    totalColorLength = pixels.Length - (pixels.Length % bytesPerPixel);
                }
                else
                {
                    totalColorLength = pixels.Length;
                }
            }
            List<System.Windows.Media.Color> allColors = new List<System.Windows.Media.Color>();
            for (int i = 0; i < totalColorLength; i += bytesPerPixel)
            {
                // Prepare the colors by their RGB in Bytes, 
                // otherwise they always are unique because they are different references.
                System.Windows.Media.Color color = Colors.White;
                switch (bytesPerPixel)
                {
                    case 3:
                        // Pixel bytes are stored as B, G, R(, A), so the order is reversed to
                        // build the Color.
                        color = System.Windows.Media.Color.FromArgb(255, pixels[i + 2], pixels[i + 1], pixels[i]);
                        break;
                    case 4:
                        color = System.Windows.Media.Color.FromArgb(pixels[i + 3], pixels[i + 2], pixels[i + 1], pixels[i]);
                        break;
                    default:
                        throw new InvalidDataException("Invalid bytes per pixel");
                }
                // Avoid duplicates
                if (!ignoreColors.Contains(color) && !allColors.Contains(color))
                {
                    allColors.Add(color);
                }
            }
            return allColors;

        }
    }
}
