using System;
using System.Drawing;

namespace Photo_Editor_Application
{
	/// <summary>
	/// Runs the plug-in that SliderName names on TmpBitmap, in place, with Param1..Param3.
	/// </summary>
	public class PlugInInterface
	{
		public Bitmap TmpBitmap;
		public string SliderName;
		public int Param1, Param2, Param3;

		/// <summary>
		/// Raised after a plug-in has changed TmpBitmap.
		/// </summary>
		public event EventHandler ImageProcessed;

		public void ApplyImageProcessing(object sender)
		{
			switch (SliderName)
			{
				case "Contrast":
					new ContrastPlugIn.Contrast().ProcessImage(TmpBitmap, Param1, Param2, Param3);
					break;
				case "Color":
					new ColorPlugIn.ColorPlugIn().ProcessImage(ref TmpBitmap, ref Param1, ref Param2, ref Param3);
					break;
				case "RedEye":
					new RedEyePlugIn.RedEyePlugIn().ProcessImage(TmpBitmap, Param1, Param2, Param3);
					break;
				case "Brightness":
					new BrightnessPlugIn.BrightnessPlugIn().ProcessImage(TmpBitmap, Param1, Param2, Param3);
					break;
			}
			if (ImageProcessed != null)
				ImageProcessed(sender, EventArgs.Empty);
		}
	}
}
