using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Photo_Editor_Application
{
	/// <summary>
	/// Text turned in 3D onto a picture. Every property keeps its value from one Render to the next.
	/// </summary>
	public class OGL3DText
	{
		public static Bitmap Image { get; set; }
		public static Color Color { get; set; } = Color.Red;
		public static string Text { get; set; }
		public static Font Font { get; set; } = new Font("Arial Black", 40);
		public static Rectangle Placement { get; set; }

		// Rotations about Placement's centre, in degrees.
		public static double RotationX { get; set; }
		public static double RotationY { get; set; }
		public static double RotationZ { get; set; }

		/// <summary>
		/// A copy of Image with Text centred in Placement, turned by the three rotations and
		/// projected in perspective. The outline is filled without anti-aliasing.
		/// </summary>
		public static Bitmap Render()
		{
			Bitmap result = new Bitmap(Image);
			using (Graphics graphics = Graphics.FromImage(result))
			using (GraphicsPath path = new GraphicsPath())
			using (StringFormat format = new StringFormat())
			using (Brush brush = new SolidBrush(Color))
			{
				format.Alignment = format.LineAlignment = StringAlignment.Center;
				path.AddString(Text, Font.FontFamily, (int)Font.Style, Font.SizeInPoints * graphics.DpiY / 72, Placement, format);

				PointF[] points = path.PathPoints;
				double centerX = Placement.X + Placement.Width / 2.0, centerY = Placement.Y + Placement.Height / 2.0;
				double distance = 2 * Math.Max(Placement.Width, Placement.Height);
				double ax = RotationX * Math.PI / 180, ay = RotationY * Math.PI / 180, az = RotationZ * Math.PI / 180;
				double cosX = Math.Cos(ax), sinX = Math.Sin(ax), cosY = Math.Cos(ay), sinY = Math.Sin(ay), cosZ = Math.Cos(az), sinZ = Math.Sin(az);
				for (int i = 0; i < points.Length; i++)
				{
					double x = points[i].X - centerX, y = points[i].Y - centerY, z = 0, turned;
					turned = y * cosX - z * sinX;
					z = y * sinX + z * cosX;
					y = turned;
					turned = x * cosY + z * sinY;
					z = z * cosY - x * sinY;
					x = turned;
					turned = x * cosZ - y * sinZ;
					y = x * sinZ + y * cosZ;
					x = turned;
					double scale = distance / (distance + z);
					points[i] = new PointF((float)(centerX + x * scale), (float)(centerY + y * scale));
				}

				graphics.SmoothingMode = SmoothingMode.None;
				using (GraphicsPath projected = new GraphicsPath(points, path.PathTypes))
					graphics.FillPath(brush, projected);
			}
			return result;
		}
	}
}
