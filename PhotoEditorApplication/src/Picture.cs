using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Photo_Editor_Application
{
	/// <summary>
	/// The photo that the editor works on, with its annotations.
	/// </summary>
	public class Picture
	{
		private ArrayList graphicsComponentList = new ArrayList();

		public Picture()
		{
			LoadImage("Hawaii.jpg");
		}

		public Bitmap LoadedImage { get; private set; }

		public ArrayList GraphicsComponentList
		{
			get { return graphicsComponentList; }
		}

		public void LoadImage(string fileName)
		{
			// A copy, so that the file is not held open and can be saved over.
			using (Image image = Image.FromFile(fileName))
				Replace(new Bitmap(image));
		}

		public void SaveImage(string fileName)
		{
			switch (Path.GetExtension(fileName).ToLower())
			{
				case ".png": LoadedImage.Save(fileName, ImageFormat.Png); break;
				case ".bmp": LoadedImage.Save(fileName, ImageFormat.Bmp); break;
				case ".gif": LoadedImage.Save(fileName, ImageFormat.Gif); break;
				default: LoadedImage.Save(fileName, ImageFormat.Jpeg); break;
			}
		}

		/// <summary>
		/// Keeps the top-left width x height part; a size larger than the photo leaves it unchanged.
		/// </summary>
		public void CropImage(int width, int height)
		{
			if (width <= LoadedImage.Width && height <= LoadedImage.Height)
				Replace(LoadedImage.Clone(new Rectangle(0, 0, width, height), LoadedImage.PixelFormat));
		}

		public void RotateFlipImage(RotateFlipType rotateFlipType)
		{
			LoadedImage.RotateFlip(rotateFlipType);
		}

		public void Add(GraphicsComponent component)
		{
			graphicsComponentList.Add(component);
		}

		public void Remove(GraphicsComponent component)
		{
			graphicsComponentList.Remove(component);
		}

		/// <summary>
		/// Puts image in place of the photo and disposes the old one.
		/// </summary>
		public void Replace(Bitmap image)
		{
			if (LoadedImage != null)
				LoadedImage.Dispose();
			LoadedImage = image;
		}
	}
}
