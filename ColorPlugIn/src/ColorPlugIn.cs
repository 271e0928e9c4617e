/*
 * Shifts the red, green and blue values of every pixel by the three given offsets, clamping each
 * to 0 through 255, and writes the result back into the same bitmap. Unsupported pixel formats
 * throw before any pixel is touched, and the offsets themselves are never modified.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing;

namespace ColorPlugIn
{
    public class ColorPlugIn
    {
        public ColorPlugIn() { }

        /// <summary>
        /// Edits sourceImage in place and always returns null.
        /// </summary>
        public object ProcessImage(ref Bitmap sourceImage,
            ref int paramR, ref int paramG, ref int paramB)
        {
            int MaxPixValue;
            int Width;
            int Height;
            Color PixelColor;
            int w;
            int h;
            int NewValR;
            int NewValG;
            int NewValB;

            var _PixelFormat = sourceImage.PixelFormat;
            // Every accepted format stores 8 bits per channel, so each branch sets the same
            // ceiling of 255.
            if (_PixelFormat == PixelFormat.Format24bppRgb || _PixelFormat == PixelFormat.Format32bppArgb)
            {
                MaxPixValue = 255;
            }
            else if(_PixelFormat == PixelFormat.Format32bppRgb)
            {
                MaxPixValue = 255;
            }
            else if (_PixelFormat == PixelFormat.Format32bppPArgb)
            {
                MaxPixValue = 255;
            }
            else
            {
                throw new Exception("Error, Pixel format not supported for this operation!");
            }

            Width = sourceImage.Width;
            Height = sourceImage.Height;

            // Y
            for (h = 0; h < Height; h++)
            {
                // X
                for (w = 0; w < Width; w++)
                {
                    PixelColor = sourceImage.GetPixel(w, h);
                    NewValR = this.calcNewValue(PixelColor.R, paramR, MaxPixValue);
                    NewValG = this.calcNewValue(PixelColor.G, paramG, MaxPixValue);
                    NewValB = this.calcNewValue(PixelColor.B, paramB, MaxPixValue);

                    // The three-argument FromArgb sets alpha to 255, so any source transparency is
                    // not kept.
                    sourceImage.SetPixel(w, h, Color.FromArgb(NewValR, NewValG, NewValB));
                }
            }

            return null;
        }

        /// <summary>
        /// Clamps the sum to the range 0 through maxPixValue, so 200 plus 80 gives 255 and 30 minus
        /// 50 gives 0.
        /// </summary>
        private int calcNewValue(int sourceValue, int offset, int maxPixValue)
        {
            // An extreme offset makes this addition throw OverflowException instead of wrapping to
            // the wrong sign.
            int result = checked(sourceValue + offset);
            if (result > maxPixValue)
                return maxPixValue;
            else if (result < 0)
                return 0;
            else
                return result;
        }
    }
}
