/*
 * Brightens or darkens a bitmap in place by multiplying each pixel's red, green and blue by one
 * factor that shifts the pixel's weighted luminance by offset. Only 24- and 32-bit pixel formats
 * are accepted; any other throws before a pixel is touched. calcNewValue applies the factor to
 * each channel and clamps it.
 */
using System;
using System.Drawing;
using com.ms.vjsharp.util;

namespace BrightnessPlugIn {
    public class BrightnessPlugIn {
        public virtual void ProcessImage(Bitmap sourceImage, int offset, int unused1, int unused2) {
            double redPixConv = 0.299;
            double greenPixConv = 0.5874;
            double bluePixConv = 0.114;
            
            int width = sourceImage.Width;
            int height = sourceImage.Height;
            Color localPixel;
            int maxPixValue = 0;

            switch (Image.GetPixelFormatSize(sourceImage.PixelFormat)) {
                case 24:
                case 32:
                    maxPixValue = 255; //8-bit RGB pixel formats
                    break;
                default:
                    throw new Exception("Error, Pixel format not supported for this operation!");
            }

            double rgbDivider;
            
            for (int y = 0; y < height; y++) {
                for (int x = 0; x < width; x++) {
                    localPixel = sourceImage.GetPixel(x, y);
                    rgbDivider = localPixel.R * redPixConv + localPixel.G * greenPixConv + localPixel.B * bluePixConv;
                    // A black pixel has luminance 0, so the divisor is raised to 1 to avoid
                    // dividing by zero; its channels stay 0 whatever the factor.
                    if (Math.Abs(rgbDivider) < 1) {
                        rgbDivider = 1;
                    }
                    // Example: gray 100,100,100 has luminance about 100; with offset 50 the factor
                    // is about 1.5, giving about 150 per channel.
                    rgbDivider = ((offset + rgbDivider) / rgbDivider);

                    int r = calcNewValue(localPixel.R, maxPixValue, rgbDivider);
                    int g = calcNewValue(localPixel.G, maxPixValue, rgbDivider);
                    int b = calcNewValue(localPixel.B, maxPixValue, rgbDivider);

                    sourceImage.SetPixel(x, y, Color.FromArgb(r, g, b));
                }
            }
        }

        private int calcNewValue(int oldValue, int maxPixValue, double correctionFactor) {
            int value = Utilities.doubleToInt(oldValue * correctionFactor);

            // Clamps to 0..maxPixValue, so a negative offset can't drive a channel below zero.
            value = (value >= maxPixValue) ? maxPixValue : value;
            value = (value >= 0) ? value : 0;
            return value;
        }
    }
}
