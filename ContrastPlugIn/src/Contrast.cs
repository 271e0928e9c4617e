/*
 * Equalises a 24- or 32-bit bitmap in place by locking its bits, copying the bytes into an array
 * and working on that copy. Each pixel's luminance feeds a histogram that becomes a cumulative
 * table. Each of a pixel's first three bytes is then scaled by equalised over original luminance,
 * times the contrast factor, and the bytes are copied back.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ContrastPlugIn
{
	public class Contrast
	{
		/// <summary>
		/// Stretches the contrast in place by histogram equalisation of the pixels' luminance,
		/// scaled by 1 + contrast / 100.
		/// </summary>
		public void ProcessImage(Bitmap sourceImage, int contrast, int unused1, int unused2)
		{
			// Luminance weights, taken over each pixel's bytes in memory order.
			double[] colorFactors = { 0.299, 0.587, 0.114 };
			uint maxPixValue = 255;
			// Only 3- or 4-byte pixels pass, and the check comes before LockBits, so a rejected
			// image is never left locked.
			int bytesPerPixel = Image.GetPixelFormatSize(sourceImage.PixelFormat) / 8;
			if (bytesPerPixel != 3 && bytesPerPixel != 4)
				throw new Exception("Error, Pixel format not supported for this operation!");

			Rectangle area = new Rectangle(0, 0, sourceImage.Width, sourceImage.Height);
			BitmapData data = sourceImage.LockBits(area, ImageLockMode.ReadWrite, sourceImage.PixelFormat);
			// Stride can include row padding, so the buffer follows Stride, and padding bytes are
			// written back unchanged.
			byte[] pixels = new byte[data.Stride * data.Height];
			Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);

			// First the luminance of every pixel and their histogram.
			uint[] pixValues = new uint[data.Width * data.Height];
			double[] lookUp = new double[maxPixValue + 1];
			for (int i = 0; i < pixValues.Length; i++)
			{
				// Width 10, i 23: row 2, column 3.
				int offset = i / data.Width * data.Stride + i % data.Width * bytesPerPixel;
				double luminance = 0;
				for (int c = 0; c < colorFactors.Length; c++)
					luminance += pixels[offset + c] * colorFactors[c];
				// The weights sum to 1, so truncation keeps the index within 0..255.
				pixValues[i] = (uint)luminance;
				lookUp[pixValues[i]]++;
			}

			// The histogram becomes the equalisation table: cumulative count scaled to maxPixValue.
			double count = 0;
			for (int value = 0; value < lookUp.Length; value++)
			{
				count += lookUp[value];
				// Four pixels, two of value 0: lookUp[0] = 2 * 255 / 4 = 127.5.
				lookUp[value] = count * maxPixValue / pixValues.Length;
			}

			// Contrast 0 gives plain equalisation.
			double factor = 1 + contrast / 100.0;
			for (int i = 0; i < pixValues.Length; i++)
			{
				int offset = i / data.Width * data.Stride + i % data.Width * bytesPerPixel;
				for (int c = 0; c < colorFactors.Length; c++)
					pixels[offset + c] = (byte)calcNewValue(pixels[offset + c], colorFactors[c], pixValues[i], factor, maxPixValue, lookUp[pixValues[i]]);
			}

			Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
			sourceImage.UnlockBits(data);
		}

		private uint calcNewValue(uint colorValue, double colorFactor, uint pixValue, double factor, uint maxPixValue, double lookUpValue)
		{
			// A black pixel divides by 1, not 0.
			if (pixValue < 1) pixValue = 1;
			// Byte 100, luminance 80, table 120, factor 1.5: 225.
			double Val = (colorValue * lookUpValue / pixValue) * factor;
			// Values are clamped to 0..255 before truncation to a byte.
			if (!(Val < maxPixValue)) Val = maxPixValue;
			if (Val < 0) Val = 0.0;
			return (uint)Val;
		}
	}
}
