using System;
using System.Drawing;

namespace Photo_Editor_Application
{
	/// <summary>
	/// An annotation or effect on the photo, spanned by StartPoint and EndPoint in photo coordinates.
	/// </summary>
	public abstract class GraphicsComponent
	{
		// How far, in pixels, a point may lie from the component and still pick it.
		protected const int Tolerance = 4;

		public Point StartPoint { get; set; }
		public Point EndPoint { get; set; }

		/// <summary>
		/// The scroll offset of the window's view of the photo.
		/// </summary>
		public static Point ViewportCoords { get; set; }

		/// <summary>
		/// The shared pen that the frames draw with.
		/// </summary>
		public static Pen DrawingPen { get; set; } = new Pen(Color.Black, 7);

		public Point CalcViewportCoords(Point point)
		{
			return new Point(point.X - ViewportCoords.X, point.Y - ViewportCoords.Y);
		}

		/// <summary>
		/// True when (x, y) lies within Tolerance of the line from StartPoint to EndPoint.
		/// </summary>
		public virtual bool IsPicked(int x, int y)
		{
			double dx = EndPoint.X - StartPoint.X, dy = EndPoint.Y - StartPoint.Y;
			double length = dx * dx + dy * dy;
			double t = length == 0 ? 0 : Math.Max(0, Math.Min(1, ((x - StartPoint.X) * dx + (y - StartPoint.Y) * dy) / length));
			double ex = StartPoint.X + t * dx - x, ey = StartPoint.Y + t * dy - y;
			return ex * ex + ey * ey <= Tolerance * Tolerance;
		}

		public abstract void Draw(Graphics graphics);

		/// <summary>
		/// The rectangle that StartPoint and EndPoint span, in viewport coordinates.
		/// </summary>
		protected Rectangle ViewportRectangle()
		{
			Point start = CalcViewportCoords(StartPoint), end = CalcViewportCoords(EndPoint);
			return Rectangle.FromLTRB(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y), Math.Max(start.X, end.X), Math.Max(start.Y, end.Y));
		}
	}

	public class LineComponent : GraphicsComponent
	{
		public override void Draw(Graphics graphics)
		{
			graphics.DrawLine(Pens.Red, CalcViewportCoords(StartPoint), CalcViewportCoords(EndPoint));
		}
	}

	public class RectangleComponent : GraphicsComponent
	{
		public override void Draw(Graphics graphics)
		{
			graphics.DrawRectangle(Pens.Red, ViewportRectangle());
		}
	}

	/// <summary>
	/// A circle whose diameter runs from StartPoint to EndPoint.
	/// </summary>
	public class CircleComponent : GraphicsComponent
	{
		public override void Draw(Graphics graphics)
		{
			Rectangle bounds = ViewportRectangle();
			float radius = (float)Math.Sqrt(bounds.Width * bounds.Width + bounds.Height * bounds.Height) / 2;
			graphics.DrawEllipse(Pens.Red, bounds.X + bounds.Width / 2f - radius, bounds.Y + bounds.Height / 2f - radius, 2 * radius, 2 * radius);
		}
	}

	public class TextComponent : GraphicsComponent
	{
		public string TextInput { get; set; }

		/// <summary>
		/// True when (x, y) lies within Tolerance of StartPoint on both axes.
		/// </summary>
		public override bool IsPicked(int x, int y)
		{
			return Math.Abs(x - StartPoint.X) <= Tolerance && Math.Abs(y - StartPoint.Y) <= Tolerance;
		}

		public override void Draw(Graphics graphics)
		{
			graphics.DrawString(TextInput, SystemFonts.DefaultFont, Brushes.Red, CalcViewportCoords(StartPoint));
		}
	}

	public class RectFrameComponent : GraphicsComponent
	{
		public override void Draw(Graphics graphics)
		{
			graphics.DrawRectangle(DrawingPen, ViewportRectangle());
		}
	}

	public class EllipseFrameComponent : GraphicsComponent
	{
		public override void Draw(Graphics graphics)
		{
			graphics.DrawEllipse(DrawingPen, ViewportRectangle());
		}
	}
}
