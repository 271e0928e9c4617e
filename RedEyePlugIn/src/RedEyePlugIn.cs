/*
 * Darkens the red channel of a square region of a bitmap in place, pixel by pixel.
 */
using System.Drawing;

namespace RedEyePlugIn
{
    public class RedEyePlugIn
    {
        public RedEyePlugIn()
        {
        }
        public void ProcessImage(Bitmap sourceImage, int xVal, int yVal, int areaVal)
        {
            Color pixel;
            // A side length of zero or less changes nothing.
            for(int i = yVal; i < yVal + areaVal; i++)
            {
                for(int j = xVal; j < xVal + areaVal; j++)
                {
                    pixel = sourceImage.GetPixel(j, i);
                    // Red 200 becomes 160; alpha is reset to opaque.
                    sourceImage.SetPixel(j, i, Color.FromArgb((int)(pixel.R * 0.8), pixel.G, pixel.B));
                }
            }
        }
    }
}
