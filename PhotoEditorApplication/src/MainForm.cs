/*
 * Builds the window's menus once in the constructor and routes each command to Picture, then calls
 * ShowPicture so the scroll area and the view follow the photo. Mouse handlers either pick the
 * topmost annotation, when no tool is set, or create one of the tool's type and stretch its
 * EndPoint until the button is released. OnPaint stores the scroll offset in the static
 * GraphicsComponent.ViewportCoords before any component draws, so the components can turn photo
 * coordinates into window coordinates. Ask builds the modal slider dialogs that crop, pen,
 * plug-ins, 3D text and text input all share.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Photo_Editor_Application
{
	/// <summary>
	/// The photo editor's main window: the photo in a scrollable view, its annotations drawn over it.
	/// </summary>
	public class MainForm : Form
	{
		/// <summary>
		/// The Picture constructor loads its starting photo from a file, so the form cannot be
		/// built if that file can't be read.
		/// </summary>
		private Picture picture = new Picture();
		// The kind of component that the mouse adds; null picks one instead.
		private Type tool;
		/// <summary>
		/// dragged is set only between a mouse down that adds a component and the next mouse up;
		/// picked keeps the last selection for Delete.
		/// </summary>
		private GraphicsComponent dragged, picked;

		[STAThread]
		public static void Main()
		{
			Application.Run(new MainForm());
		}

		public MainForm()
		{
			Text = "Photo Editor";
			ClientSize = new Size(1024, 700);
			AutoScroll = true;
			DoubleBuffered = true;
			// Delete with nothing picked leaves the list as it is, since ArrayList.Remove ignores
			// an item it doesn't hold. The red eye limits read the photo's size when the item is
			// clicked, so they follow any earlier crop or rotation.
			Menu = new MainMenu(new MenuItem[] {
				new MenuItem("&File", new MenuItem[] {
					new MenuItem("&Open...", (s, e) => OpenOrSave(new OpenFileDialog())),
					new MenuItem("Save &As...", (s, e) => OpenOrSave(new SaveFileDialog())),
					new MenuItem("E&xit", (s, e) => Close()) }),
				new MenuItem("&Image", new MenuItem[] {
					new MenuItem("&Crop...", (s, e) => Crop()),
					RotateFlipItem("Rotate &90°", RotateFlipType.Rotate90FlipNone),
					RotateFlipItem("Rotate &180°", RotateFlipType.Rotate180FlipNone),
					RotateFlipItem("Flip &horizontal", RotateFlipType.RotateNoneFlipX),
					RotateFlipItem("Flip &vertical", RotateFlipType.RotateNoneFlipY) }),
				new MenuItem("&Annotations", new MenuItem[] {
					ToolItem("&Line", typeof(LineComponent)),
					ToolItem("&Rectangle", typeof(RectangleComponent)),
					ToolItem("&Circle", typeof(CircleComponent)),
					ToolItem("&Text", typeof(TextComponent)),
					ToolItem("&Select", null),
					new MenuItem("&Delete", (s, e) => { picture.Remove(picked); picked = null; Invalidate(); }) }),
				new MenuItem("&Effects", new MenuItem[] {
					ToolItem("&Rectangle frame", typeof(RectFrameComponent)),
					ToolItem("&Ellipse frame", typeof(EllipseFrameComponent)),
					new MenuItem("&Pen...", (s, e) => ChoosePen()),
					new MenuItem("&3D text...", (s, e) => Render3DText()) }),
				new MenuItem("&Plug-ins", new MenuItem[] {
					new MenuItem("&Contrast...", (s, e) => RunPlugIn("Contrast", ("Contrast", -100, 100, 0))),
					new MenuItem("C&olor...", (s, e) => RunPlugIn("Color", ("Red", -255, 255, 0), ("Green", -255, 255, 0), ("Blue", -255, 255, 0))),
					new MenuItem("&Red eye...", (s, e) => RunPlugIn("RedEye", ("X", 0, picture.LoadedImage.Width - 1, 0), ("Y", 0, picture.LoadedImage.Height - 1, 0),
						("Size", 1, Math.Min(picture.LoadedImage.Width, picture.LoadedImage.Height), 1))),
					new MenuItem("&Brightness...", (s, e) => RunPlugIn("Brightness", ("Brightness", -255, 255, 0))) }) });
			ShowPicture();
		}

		private MenuItem RotateFlipItem(string text, RotateFlipType rotateFlipType)
		{
			// RotateFlip changes the bitmap in place; ShowPicture is still needed because a 90°
			// turn swaps width and height.
			return new MenuItem(text, (s, e) => { picture.RotateFlipImage(rotateFlipType); ShowPicture(); });
		}

		private MenuItem ToolItem(string text, Type componentType)
		{
			return new MenuItem(text, (s, e) => tool = componentType);
		}

		private void ShowPicture()
		{
			// Making the minimum scroll size equal to the photo's size shows scroll bars whenever
			// the photo is larger than the client area.
			AutoScrollMinSize = picture.LoadedImage.Size;
			Invalidate();
		}

		private void OpenOrSave(FileDialog dialog)
		{
			dialog.Filter = "Images|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
			if (dialog.ShowDialog(this) != DialogResult.OK)
				return;
			if (dialog is OpenFileDialog)
				picture.LoadImage(dialog.FileName);
			else
				picture.SaveImage(dialog.FileName);
			ShowPicture();
		}

		private void Crop()
		{
			Size size = picture.LoadedImage.Size;
			// The sliders stop at the photo's current size, so CropImage's branch for oversized
			// crops is never reached from here.
			int[] values = Ask("Crop", null, ("Width", 1, size.Width, size.Width), ("Height", 1, size.Height, size.Height));
			if (values == null)
				return;
			picture.CropImage(values[0], values[1]);
			ShowPicture();
		}

		private void ChoosePen()
		{
			using (ColorDialog colors = new ColorDialog { Color = GraphicsComponent.DrawingPen.Color })
			{
				// The width is asked for only after the colour dialog is accepted; cancelling
				// either one keeps the old pen.
				int[] width = colors.ShowDialog(this) == DialogResult.OK ? Ask("Pen", null, ("Width", 1, 50, (int)GraphicsComponent.DrawingPen.Width)) : null;
				if (width != null)
					GraphicsComponent.DrawingPen = new Pen(colors.Color, width[0]);
			}
			Invalidate();
		}

		private void RunPlugIn(string sliderName, params (string, int, int, int)[] sliders)
		{
			int[] values = Ask(sliderName, null, sliders);
			if (values == null)
				return;
			// Pads with zeros so one-slider plug-ins get Param2 and Param3 of 0; for example
			// Contrast at 40 gives {40, 0, 0}.
			Array.Resize(ref values, 3);
			// TmpBitmap is the loaded photo itself, so the plug-in changes the photo in place and
			// only a repaint is needed.
			PlugInInterface plugIn = new PlugInInterface { TmpBitmap = picture.LoadedImage, SliderName = sliderName, Param1 = values[0], Param2 = values[1], Param3 = values[2] };
			plugIn.ImageProcessed += (s, e) => Invalidate();
			plugIn.ApplyImageProcessing(this);
		}

		private void Render3DText()
		{
			// OGL3DText's properties are static, so the box starts with the text of the last
			// render.
			TextBox text = new TextBox { Text = OGL3DText.Text };
			int[] angles = Ask("3D text", text, ("Rotation X", -180, 180, 0), ("Rotation Y", -180, 180, 0), ("Rotation Z", -180, 180, 0));
			using (ColorDialog colors = new ColorDialog { Color = OGL3DText.Color })
			{
				// Returning here, before any assignment, leaves every OGL3DText property as it was
				// when either dialog is cancelled.
				if (angles == null || colors.ShowDialog(this) != DialogResult.OK)
					return;
				OGL3DText.Color = colors.Color;
			}
			OGL3DText.Text = text.Text;
			OGL3DText.RotationX = angles[0];
			OGL3DText.RotationY = angles[1];
			OGL3DText.RotationZ = angles[2];
			OGL3DText.Image = picture.LoadedImage;
			// Centred in the part of the photo that the window shows.
			OGL3DText.Placement = new Rectangle(GraphicsComponent.ViewportCoords, ClientSize);
			picture.Replace(OGL3DText.Render());
			ShowPicture();
		}

		/// <summary>
		/// A dialog with the text box, where there is one, and a slider for each (name, minimum,
		/// maximum, value); the sliders' values, or null when it is cancelled.
		/// </summary>
		private int[] Ask(string title, TextBox text, params (string name, int minimum, int maximum, int value)[] sliders)
		{
			using (Form dialog = new Form { Text = title, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false })
			{
				// The text box takes 40 pixels and each slider 70; two sliders without text put
				// the buttons at 150 and make the client 190 high.
				int top = 10;
				if (text != null)
				{
					text.SetBounds(10, top, 300, 20);
					dialog.Controls.Add(text);
					top += 40;
				}
				TrackBar[] bars = new TrackBar[sliders.Length];
				for (int i = 0; i < sliders.Length; i++)
				{
					Label label = new Label { Left = 10, Top = top, Width = 300 };
					TrackBar bar = bars[i] = new TrackBar { Left = 10, Top = top + 20, Width = 300, Minimum = sliders[i].minimum, Maximum = sliders[i].maximum, Value = sliders[i].value, TickStyle = TickStyle.None };
					// Copied out of the array because the lambda would otherwise capture the loop
					// variable i, which all iterations share.
					string name = sliders[i].name;
					bar.ValueChanged += (s, e) => label.Text = name + ": " + bar.Value;
					label.Text = name + ": " + bar.Value;
					dialog.Controls.Add(label);
					dialog.Controls.Add(bar);
					top += 70;
				}
				Button ok = new Button { Text = "OK", Left = 10, Top = top, DialogResult = DialogResult.OK };
				Button cancel = new Button { Text = "Cancel", Left = 100, Top = top, DialogResult = DialogResult.Cancel };
				dialog.Controls.Add(ok);
				dialog.Controls.Add(cancel);
				dialog.AcceptButton = ok;
				dialog.CancelButton = cancel;
				dialog.ClientSize = new Size(320, top + 40);
				// With no sliders an accepted dialog returns an empty array, not null, which the
				// text prompt relies on.
				return dialog.ShowDialog(this) == DialogResult.OK ? bars.Select(bar => bar.Value).ToArray() : null;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// AutoScrollPosition is zero or negative; scrolled 100 pixels right it is -100, so
			// ViewportCoords.X becomes 100 and the components subtract it.
			GraphicsComponent.ViewportCoords = new Point(-AutoScrollPosition.X, -AutoScrollPosition.Y);
			e.Graphics.DrawImage(picture.LoadedImage, AutoScrollPosition.X, AutoScrollPosition.Y, picture.LoadedImage.Width, picture.LoadedImage.Height);
			foreach (GraphicsComponent component in picture.GraphicsComponentList)
				component.Draw(e.Graphics);
		}

		protected override void OnScroll(ScrollEventArgs se)
		{
			base.OnScroll(se);
			// Repaints so the photo and annotations are drawn at the new offset.
			Invalidate();
		}

		/// <summary>
		/// The point of the photo under the mouse, the scroll position added back.
		/// </summary>
		private Point PhotoPoint(MouseEventArgs e)
		{
			// With the mouse at X 50 and the view scrolled 100 pixels right, the photo X is 150.
			return new Point(e.X - AutoScrollPosition.X, e.Y - AutoScrollPosition.Y);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Point point = PhotoPoint(e);
			if (tool == null)
			{
				// The topmost component is the last one added.
				picked = picture.GraphicsComponentList.Cast<GraphicsComponent>().LastOrDefault(candidate => candidate.IsPicked(point.X, point.Y));
				Text = "Photo Editor" + (picked == null ? "" : " - " + picked.GetType().Name + " selected");
				return;
			}
			GraphicsComponent component = (GraphicsComponent)Activator.CreateInstance(tool);
			// The component starts with zero length; IsPicked still works on it by measuring the
			// distance to StartPoint.
			component.StartPoint = component.EndPoint = point;
			if (component is TextComponent)
			{
				TextBox text = new TextBox();
				// Cancelling the text prompt adds nothing; text is placed at the click and is
				// never dragged.
				if (Ask("Text", text) == null)
					return;
				((TextComponent)component).TextInput = text.Text;
			}
			else
				dragged = component;
			picture.Add(component);
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (dragged == null)
				return;
			// EndPoint follows the mouse only while a drag is under way.
			dragged.EndPoint = PhotoPoint(e);
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Ending the drag keeps the component in the list with its last EndPoint.
			dragged = null;
		}
	}
}
