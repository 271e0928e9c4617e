using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using NUnit.Framework;

namespace Photo_Editor_Application
{
	/// <summary>
	/// The rules and error paths that the editor's jobs rest on and that UnitTest leaves untried.
	/// </summary>
	[TestFixture]
	public class JobTest
	{
		[Test] public void SaveAndCropRulesTest()
		{
			Picture picture = new Picture();
			// The extension names the format; anything else is written as JPEG.
			string[] names = { "Test.png", "Test.bmp", "Test.gif", "Test.jpeg" };
			string[] signatures = { "89-50-4E-47", "42-4D", "47-49-46-38", "FF-D8" };
			for (int i = 0; i < names.Length; i++)
			{
				picture.SaveImage(names[i]);
				byte[] header = new byte[4];
				using (FileStream file = File.OpenRead(names[i]))
					file.Read(header, 0, header.Length);
				StringAssert.StartsWith(signatures[i], BitConverter.ToString(header), names[i]);
			}

			// A crop larger than the photo on one side only leaves it unchanged too.
			picture.CropImage(3000, 10);
			Assert.AreEqual(new Size(2048, 1536), picture.LoadedImage.Size);
			picture.LoadedImage.Dispose();
		}

		[Test] public void ContrastEqualisationTest()
		{
			// Two pixels: the darker one's luminance is half way up the cumulative histogram, so
			// it is scaled towards 127.5; the brighter one towards 255.
			Bitmap bitmap = new Bitmap(2, 1);
			bitmap.SetPixel(0, 0, Color.FromArgb(10, 20, 30));
			bitmap.SetPixel(1, 0, Color.FromArgb(200, 210, 220));
			PlugInInterface plugIn = new PlugInInterface { TmpBitmap = bitmap, SliderName = "Contrast" };
			plugIn.ApplyImageProcessing(null);

			Assert.AreEqual(Color.FromArgb(60, 121, 182), bitmap.GetPixel(0, 0));
			Assert.AreEqual(Color.FromArgb(241, 253, 255), bitmap.GetPixel(1, 0));
		}

		[Test] public void PlugInsRefusePixelFormatTest()
		{
			foreach (string sliderName in new string[] { "Contrast", "Color", "Brightness" })
			{
				PlugInInterface plugIn = new PlugInInterface { TmpBitmap = new Bitmap(4, 4, PixelFormat.Format8bppIndexed), SliderName = sliderName };
				Exception error = Assert.Throws<Exception>(() => plugIn.ApplyImageProcessing(null), sliderName);
				Assert.AreEqual("Error, Pixel format not supported for this operation!", error.Message);
			}
		}
	}
}
