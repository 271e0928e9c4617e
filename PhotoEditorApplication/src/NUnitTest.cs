/*
 * Runs NUnit tests on the photo editor's image operations, drawing components, pixel plug-ins and
 * 3D text rendering, each checked against fixed expected numbers. Init builds a fresh Picture
 * before every test, and Destroy disposes that Picture's loaded image and prints whether the test
 * reached its last line. Most tests work on their own objects. Several tests set static members of
 * GraphicsComponent and OGL3DText, and those values stay set for later tests in the same run. The
 * plug-in tests fill a small Bitmap with known colors, run one named effect through
 * PlugInInterface, and read the changed pixels back from that same Bitmap.
 */
using System;
using NUnit.Framework;
using System.Drawing;

namespace Photo_Editor_Application
{
	/// <summary>
	/// <H1> Unit-testing for the photo_editor! </H1><BR>
	/// </summary>
	[TestFixture]
	public class UnitTest
	{
		#region Private Implementation
		/// <summary>
		/// Picture under test, replaced before every test. The image tests expect it to start out
		/// at 2048x1536 with no load call. Destroy disposes its LoadedImage after every test,
		/// including tests that never touch it.
		/// </summary>
		private Picture TestImage = null;
		private bool amIPassed = false;
		#endregion // Private Implementation


		#region Constructors / Destructors
		public UnitTest()
		{
		}
		#endregion // Constructor / Destructor


		#region Test Initialization and Deinitialization
		/// <summary>
		/// Runs before each test. Building a new Picture here keeps crops and rotations from one
		/// test out of the next. Static members on GraphicsComponent and OGL3DText are not reset
		/// here.
		/// </summary>
		[SetUp] public void Init()
		{
			Console.WriteLine("********* New Test-case: *******");
			Console.WriteLine("photo_editor");

			TestImage = new Picture();
			amIPassed = false;
		}

		[TearDown] public void Destroy()
		{
			// Runs whether the test passed or threw, so the image a test cropped or rotated is
			// released each time. It relies on the Picture built in Init already holding a loaded
			// image.
			TestImage.LoadedImage.Dispose();

			// amIPassed is only set to true as the last step of a test. A failing assertion throws
			// before that line, so the message reports whether the test reached its end. Init
			// resets the field, so a test that fails after another one passed is still reported.
			if (amIPassed == true)
				Console.WriteLine("=> PASSED");
			else
				Console.WriteLine("%%%%%% Failed");
		}
		#endregion // Testinitialization and Deinitialiation


		#region Testcases for image store and manipulation
		[Test] public void LoadandSaveImageTest()
		{
			// Testcase 1: Loading and saving an image
			Console.WriteLine("image_load_and_save");
			// The later 200x400 checks only prove the save and reload path because the starting
			// size of 2048x1536 differs from them.
			Assertion.AssertEquals("Load Image, width", TestImage.LoadedImage.Width, 2048);
			Assertion.AssertEquals("Load Image, height", TestImage.LoadedImage.Height, 1536);

			// Cropping before saving makes the written file's size different from the starting
			// image's size.
			TestImage.CropImage(200, 400);

			TestImage.SaveImage("Test.jpg");
			// Loading a different file first replaces the cropped image in memory. The 200x400
			// checked afterwards therefore comes from Test.jpg as read back, not from the crop
			// still held.
			TestImage.LoadImage("Hawaii.jpg");
			TestImage.LoadImage("Test.jpg");

			Assertion.AssertEquals("Load Image, width", TestImage.LoadedImage.Width, 200);
			Assertion.AssertEquals("Load Image, height", TestImage.LoadedImage.Height, 400);

			amIPassed = true;
		} // image_load_and_save


		[Test] public void ImageCropTest()
		{
			// Testcase 2: Cropping an image
			Console.WriteLine("image_crop");
			TestImage.CropImage(200, 400);

			Assertion.AssertEquals("Crop Image, width", TestImage.LoadedImage.Width, 200);
			Assertion.AssertEquals("Crop Image, height", TestImage.LoadedImage.Height, 400);

			// Cropping 200x400 down to 125x238 shows that each crop works on the image as already
			// cropped, not on the original.
			TestImage.CropImage(125, 238);

			Assertion.AssertEquals("Crop Image, width", TestImage.LoadedImage.Width, 125);
			Assertion.AssertEquals("Crop Image, height", TestImage.LoadedImage.Height, 238);

			// Asking for 200x400 on a 125x238 image is expected to leave it at 125x238, so a crop
			// larger than the current image must not enlarge it.
			TestImage.CropImage(200, 400);

			Assertion.AssertEquals("Crop Image, width", TestImage.LoadedImage.Width, 125);
			Assertion.AssertEquals("Crop Image, height", TestImage.LoadedImage.Height, 238);

			amIPassed = true;
		} // end of image_crop


		[Test] public void ImageRotateTest()
		{
			// Testcase 3: Rotating an image
			Console.WriteLine("image_rotate");

			// Cropping first gives a non-square 200x400 image, so a 90 degree turn visibly swaps
			// width and height.
			TestImage.CropImage(200, 400);
			TestImage.RotateFlipImage(RotateFlipType.Rotate90FlipNone);

			Assertion.AssertEquals("Rotate Image 1, width", TestImage.LoadedImage.Width, 400);
			Assertion.AssertEquals("Rotate Image 1, height", TestImage.LoadedImage.Height, 200);

			// A second quarter turn takes 400x200 back to 200x400. The half turn after it keeps
			// the size, since it swaps nothing.
			TestImage.RotateFlipImage(RotateFlipType.Rotate90FlipNone);

			Assertion.AssertEquals("Rotate Image 2, width", TestImage.LoadedImage.Width, 200);
			Assertion.AssertEquals("Rotate Image 2, height", TestImage.LoadedImage.Height, 400);

			TestImage.RotateFlipImage(RotateFlipType.Rotate180FlipNone);

			Assertion.AssertEquals("Rotate Image 3, width", TestImage.LoadedImage.Width, 200);
			Assertion.AssertEquals("Rotate Image 3, height", TestImage.LoadedImage.Height, 400);

			amIPassed = true;
		} // end of image_rotate


		[Test] public void ImageFlipTest()
		{
			// Testcase 4: Flipping an image
			Console.WriteLine("image_flip");

			TestImage.CropImage(200, 400);
			// Flips mirror pixels within the same frame, so the size stays 200x400 after FlipX,
			// FlipY and a 180 degree turn. Only sizes are checked here, not pixel content.
			TestImage.RotateFlipImage(RotateFlipType.RotateNoneFlipX);

			Assertion.AssertEquals("Flip Image 1, width", TestImage.LoadedImage.Width, 200);
			Assertion.AssertEquals("Flip Image 1, height", TestImage.LoadedImage.Height, 400);

			TestImage.RotateFlipImage(RotateFlipType.RotateNoneFlipY);

			Assertion.AssertEquals("Flip Image 2, width", TestImage.LoadedImage.Width, 200);
			Assertion.AssertEquals("Flip Image 2, height", TestImage.LoadedImage.Height, 400);

			TestImage.RotateFlipImage(RotateFlipType.Rotate180FlipNone);

			Assertion.AssertEquals("Flip Image 3, width", TestImage.LoadedImage.Width, 200);
			Assertion.AssertEquals("Flip Image 3, height", TestImage.LoadedImage.Height, 400);

			amIPassed = true;
		} // image_flip


		[Test] public void LineTest()
		{
			// Testcase 1: Line drawing
			Console.WriteLine("image_graphics_annotations");
			// The component is used on its own, without a Picture. StartPoint and EndPoint are
			// read back to confirm the setters keep the given points.
			LineComponent lineBuffer = new LineComponent();

			lineBuffer.StartPoint = new Point(0, 0);
			lineBuffer.EndPoint = new Point(100, 200);

			Assertion.AssertEquals("Line (0, 0) (100, 200)", lineBuffer.StartPoint.X, 0);
			Assertion.AssertEquals("Line (0, 0) (100, 200)", lineBuffer.StartPoint.Y, 0);
			Assertion.AssertEquals("Line (0, 0) (100, 200)", lineBuffer.EndPoint.X, 100);
			Assertion.AssertEquals("Line (0, 0) (100, 200)", lineBuffer.EndPoint.Y, 200);

			// Probes the start point and (97,198) just short of the end, which must hit. It also
			// probes (95,200), 5 pixels left of the end point (100,200), which must miss.
			Assertion.AssertEquals("Pick line test", lineBuffer.IsPicked(0, 0), true);
			Assertion.AssertEquals("Pick line test", lineBuffer.IsPicked(97, 198), true);
			Assertion.AssertEquals("Pick line test", lineBuffer.IsPicked(95, 200), false);

			// The second pair puts the start to the right of and below the end, so picking must
			// work when the points are not ordered from top-left to bottom-right.
			lineBuffer.StartPoint = new Point(200, 10);
			lineBuffer.EndPoint = new Point(10, 5);

			Assertion.AssertEquals("Rectangle (200, 10) (10, 5)", lineBuffer.StartPoint.X, 200);
			Assertion.AssertEquals("Rectangle (200, 10) (10, 5)", lineBuffer.StartPoint.Y, 10);
			Assertion.AssertEquals("Rectangle (200, 10) (10, 5)", lineBuffer.EndPoint.X, 10);
			Assertion.AssertEquals("Rectangle (200, 10) (10, 5)", lineBuffer.EndPoint.Y, 5);

			// (197,12) lies near the start and (13,7) near the end, so both must hit. (0,10) lies
			// left of both points and must miss.
			Assertion.AssertEquals("Pick line test", lineBuffer.IsPicked(197, 12), true);
			Assertion.AssertEquals("Pick line test", lineBuffer.IsPicked(13, 7), true);
			Assertion.AssertEquals("Pick line test", lineBuffer.IsPicked(0, 10), false);

			amIPassed = true;
		} // end of image_graphics_annotation


		[Test] public void RectangleTest()
		{
			// Testcase 2: Rectangle drawing
			Console.WriteLine("image_graphics_annotations");
			// Uses the same points and expected pick results as LineTest, so the rectangle's pick
			// rule must agree with the line's on these six probes.
			RectangleComponent rectangleBuffer = new RectangleComponent();

			rectangleBuffer.StartPoint = new Point(0, 0);
			rectangleBuffer.EndPoint = new Point(100, 200);

			Assertion.AssertEquals("Rectangle (0, 0) (100, 200)", rectangleBuffer.StartPoint.X, 0);
			Assertion.AssertEquals("Rectangle (0, 0) (100, 200)", rectangleBuffer.StartPoint.Y, 0);
			Assertion.AssertEquals("Rectangle (0, 0) (100, 200)", rectangleBuffer.EndPoint.X, 100);
			Assertion.AssertEquals("Rectangle (0, 0) (100, 200)", rectangleBuffer.EndPoint.Y, 200);

			Assertion.AssertEquals("Pick rectangle test", rectangleBuffer.IsPicked(0, 0), true);
			Assertion.AssertEquals("Pick rectangle test", rectangleBuffer.IsPicked(97, 198), true);
			Assertion.AssertEquals("Pick rectangle test", rectangleBuffer.IsPicked(95, 200), false);

			rectangleBuffer.StartPoint = new Point(200, 10);
			rectangleBuffer.EndPoint = new Point(10, 5);

			Assertion.AssertEquals("Rectangle (200, 10) (10, 5)", rectangleBuffer.StartPoint.X, 200);
			Assertion.AssertEquals("Rectangle (200, 10) (10, 5)", rectangleBuffer.StartPoint.Y, 10);
			Assertion.AssertEquals("Rectangle (200, 10) (10, 5)", rectangleBuffer.EndPoint.X, 10);
			Assertion.AssertEquals("Rectangle (200, 10) (10, 5)", rectangleBuffer.EndPoint.Y, 5);

			Assertion.AssertEquals("Pick rectangle test", rectangleBuffer.IsPicked(197, 12), true);
			Assertion.AssertEquals("Pick rectangle test", rectangleBuffer.IsPicked(13, 7), true);
			Assertion.AssertEquals("Pick rectangle test", rectangleBuffer.IsPicked(0, 10), false);

			amIPassed = true;
		} // end of image_graphics_annotation


		[Test] public void CircleTest()
		{
			// Testcase 3: Circle drawing
			Console.WriteLine("image_graphics_annotations");
			// The first pair and its probes match LineTest. The second pair moves the start to
			// (205,10).
			CircleComponent circleBuffer = new CircleComponent();

			circleBuffer.StartPoint = new Point(0, 0);
			circleBuffer.EndPoint = new Point(100, 200);

			Assertion.AssertEquals("Circle (0, 0) (100, 200)", circleBuffer.StartPoint.X, 0);
			Assertion.AssertEquals("Circle (0, 0) (100, 200)", circleBuffer.StartPoint.Y, 0);
			Assertion.AssertEquals("Circle (0, 0) (100, 200)", circleBuffer.EndPoint.X, 100);
			Assertion.AssertEquals("Circle (0, 0) (100, 200)", circleBuffer.EndPoint.Y, 200);

			Assertion.AssertEquals("Pick circle test", circleBuffer.IsPicked(0, 0), true);
			Assertion.AssertEquals("Pick circle test", circleBuffer.IsPicked(97, 198), true);
			Assertion.AssertEquals("Pick circle test", circleBuffer.IsPicked(95, 200), false);

			circleBuffer.StartPoint = new Point(205, 10);
			circleBuffer.EndPoint = new Point(10, 5);

			Assertion.AssertEquals("Rectangle (205, 10) (10, 5)", circleBuffer.StartPoint.X, 205);
			Assertion.AssertEquals("Rectangle (205, 10) (10, 5)", circleBuffer.StartPoint.Y, 10);
			Assertion.AssertEquals("Rectangle (205, 10) (10, 5)", circleBuffer.EndPoint.X, 10);
			Assertion.AssertEquals("Rectangle (205, 10) (10, 5)", circleBuffer.EndPoint.Y, 5);

			// (12,2) and (201,7) must hit. (97,198), a hit for the first pair, must miss once the
			// shape only spans y from 5 to 10.
			Assertion.AssertEquals("Pick circle test", circleBuffer.IsPicked(12, 2), true);
			Assertion.AssertEquals("Pick circle test", circleBuffer.IsPicked(97, 198), false);
			Assertion.AssertEquals("Pick circle test", circleBuffer.IsPicked(201, 7), true);

			amIPassed = true;
		} // end of image_graphics_annotation


		[Test] public void TextTest()
		{
			// Testcase 7: Text drawing
			Console.WriteLine("image_text_annotations");
			// A text component has only a start point plus a string, and picks are tested against
			// points near that start point.
			TextComponent textBuffer = new TextComponent();

			textBuffer.StartPoint = new Point(100, 50);
			textBuffer.TextInput = "Test";

			Assertion.AssertEquals("Text (100, 50) ", textBuffer.StartPoint.X, 100);
			Assertion.AssertEquals("Text (100, 50) ", textBuffer.StartPoint.Y, 50);
			Assertion.AssertEquals("Text: Test", textBuffer.TextInput, "Test");

			// (98,51) and (103,47) lie within a few pixels of (100,50) and must hit. (97,200) lies
			// far below and must miss.
			Assertion.AssertEquals("Pick text test", textBuffer.IsPicked(98, 51), true);
			Assertion.AssertEquals("Pick text test", textBuffer.IsPicked(103, 47), true);
			Assertion.AssertEquals("Pick text test", textBuffer.IsPicked(97, 200), false);

			textBuffer.StartPoint = new Point(8, 287);
			// Moving the point and setting a longer string checks that both setters can be changed
			// after first use.
			textBuffer.TextInput = "Text to be checked here";

			Assertion.AssertEquals("Text (8, 287) ", textBuffer.StartPoint.X, 8);
			Assertion.AssertEquals("Text (8, 287) ", textBuffer.StartPoint.Y, 287);
			Assertion.AssertEquals("Text: Test", textBuffer.TextInput, "Text to be checked here");

			// (5,289) and (10,290) surround the new start (8,287) and must hit. (8,200) lies well
			// above it and must miss.
			Assertion.AssertEquals("Pick text test", textBuffer.IsPicked(5, 289), true);
			Assertion.AssertEquals("Pick text test", textBuffer.IsPicked(10, 290), true);
			Assertion.AssertEquals("Pick text test", textBuffer.IsPicked(8, 200), false);

			amIPassed = true;
		} // end of image_text_annotation


		[Test] public void PictureListTest()
		{
			// Testcase 6: Picture List Check
			Console.WriteLine("image_graphics_annotations");

			int i;
			// Holds the same ten components in the same order, as the expected content of the
			// Picture's list.
			System.Collections.ArrayList tempList = new System.Collections.ArrayList(10);

			for (i = 0; i < 10; i++)
			{
				tempList.Add(new LineComponent());
				// Each component goes into both lists at the same step, so index i must refer to
				// the same object in both.
				TestImage.Add((LineComponent) tempList[i]);
			}

			// Fetched once, before any Remove. The later index checks read this same reference, so
			// they only pass if GraphicsComponentList exposes the Picture's own list rather than a
			// copy.
			System.Collections.ArrayList pictureComponentList = TestImage.GraphicsComponentList;

			for (i = 0; i < 10; i++)
			{
				Assertion.AssertEquals("Line list test ", tempList[i], pictureComponentList[i]);
				Assertion.AssertEquals("Line list test ", tempList.Count, 10);
			}

			// Removing index 3 leaves items 0,1,2,4..9. Removing index 1 next takes out the
			// original item 1, leaving 0,2,4..9, which is eight items.
			TestImage.Remove((GraphicsComponent) tempList[3]);
			tempList.Remove(tempList[3]);

			for (i = 0; i < 9; i++)
			{
				Assertion.AssertEquals("Line list test ", tempList[i], pictureComponentList[i]);
				Assertion.AssertEquals("Line list test ", tempList.Count, 9);
			}

			TestImage.Remove((GraphicsComponent) tempList[1]);
			tempList.Remove(tempList[1]);

			for (i = 0; i < 8; i++)
			{
				Assertion.AssertEquals("Line list test ", tempList[i], pictureComponentList[i]);
				Assertion.AssertEquals("Line list test ", tempList.Count, 8);
			}

			Assertion.AssertEquals("Line list test ", tempList.Count, pictureComponentList.Count); // Picturelist == Templist
			tempList.Clear();
			// Clearing the fetched list empties that list directly, so both counts are then zero.
			pictureComponentList.Clear();
			Assertion.AssertEquals("Line list test ", tempList.Count, pictureComponentList.Count); // Picturelist == Templist

			amIPassed = true;
		} // end of image_graphics_annotation
		#endregion // end of testcases for image_store and image_manipulation


		#region testcases for image_graphics_annotations
		[Test] public void CoordTrafoTest()
		{
			// Testcase 0: Coordinate transformation
			Console.WriteLine("image_graphics_annotations");
			RectangleComponent rectangleBuffer = new RectangleComponent();

			rectangleBuffer.StartPoint = new Point(0, 0);
			// ViewportCoords is static, so this offset applies to every GraphicsComponent and
			// stays set for later tests. The expected results subtract it: (0,0) becomes
			// (-10,-500), and (200,651) becomes (190,151).
			GraphicsComponent.ViewportCoords = new Point(10, 500);

			Assertion.AssertEquals("Rectangle Viewport Coords (0, 0) => (10, 500)", rectangleBuffer.CalcViewportCoords(rectangleBuffer.StartPoint).X, -10);
			Assertion.AssertEquals("Rectangle Viewport Coords (0, 0) => (10, 500)", rectangleBuffer.CalcViewportCoords(rectangleBuffer.StartPoint).Y, -500);

			rectangleBuffer.StartPoint = new Point(200, 651);
			Assertion.AssertEquals("Rectangle Viewport Coords (200, 651) => (10, 500)", rectangleBuffer.CalcViewportCoords(rectangleBuffer.StartPoint).X, 190);
			Assertion.AssertEquals("Rectangle Viewport Coords (200, 651) => (10, 500)", rectangleBuffer.CalcViewportCoords(rectangleBuffer.StartPoint).Y, 151);

			amIPassed = true;
		}
		#endregion // testcases for image_graphics_annotations


		#region testcases for image_graphics_special_effects
		[Test] public void RectFrameTest()
		{
			// Testcase 8: Rectangle Frame drawing
			Pen drawPen = new Pen(Color.Red, (float) 7.0);

			// DrawingPen is static and shared by all components. It is set before the component is
			// built and is read back through the type at the end of the test.
			GraphicsComponent.DrawingPen = drawPen;

			Console.WriteLine("image_graphics_special_effects");
			RectFrameComponent rectangleFrame = new RectFrameComponent();

			// Points and pick probes repeat RectangleTest, so the frame's pick rule must agree
			// with the plain rectangle's.
			rectangleFrame.StartPoint = new Point(0, 0);
			rectangleFrame.EndPoint = new Point(100, 200);

			Assertion.AssertEquals("Rectangle Frame (0, 0) (100, 200)", rectangleFrame.StartPoint.X, 0);
			Assertion.AssertEquals("Rectangle Frame (0, 0) (100, 200)", rectangleFrame.StartPoint.Y, 0);
			Assertion.AssertEquals("Rectangle Frame (0, 0) (100, 200)", rectangleFrame.EndPoint.X, 100);
			Assertion.AssertEquals("Rectangle Frame (0, 0) (100, 200)", rectangleFrame.EndPoint.Y, 200);

			Assertion.AssertEquals("Pick Rectangle Frame test", rectangleFrame.IsPicked(0, 0), true);
			Assertion.AssertEquals("Pick Rectangle Frame test", rectangleFrame.IsPicked(97, 198), true);
			Assertion.AssertEquals("Pick Rectangle Frame test", rectangleFrame.IsPicked(95, 200), false);

			rectangleFrame.StartPoint = new Point(200, 10);
			rectangleFrame.EndPoint = new Point(10, 5);

			Assertion.AssertEquals("Rectangle Frame (200, 10) (10, 5)", rectangleFrame.StartPoint.X, 200);
			Assertion.AssertEquals("Rectangle Frame (200, 10) (10, 5)", rectangleFrame.StartPoint.Y, 10);
			Assertion.AssertEquals("Rectangle Frame (200, 10) (10, 5)", rectangleFrame.EndPoint.X, 10);
			Assertion.AssertEquals("Rectangle Frame (200, 10) (10, 5)", rectangleFrame.EndPoint.Y, 5);

			Assertion.AssertEquals("Pick Rectangle Frame test", rectangleFrame.IsPicked(197, 12), true);
			Assertion.AssertEquals("Pick Rectangle Frame test", rectangleFrame.IsPicked(13, 7), true);
			Assertion.AssertEquals("Pick Rectangle Frame test", rectangleFrame.IsPicked(0, 10), false);

			Assertion.AssertEquals("Pen Rectangle Frame color test", GraphicsComponent.DrawingPen.Color, Color.Red);
			Assertion.AssertEquals("Pen Rectangle Frame width test", GraphicsComponent.DrawingPen.Width, 7);

			drawPen.Dispose();

			amIPassed = true;
		} // end of image_graphics_special_effects: rectangle frame


		[Test] public void EllipseFrameTest()
		{
			// Testcase  9: Ellipse Frame drawing
			Console.WriteLine("image_graphics_special_effects");
			Pen drawPen = new Pen(Color.WhiteSmoke, (float) 2.0);

			GraphicsComponent.DrawingPen = drawPen;
			// Repeats CircleTest's points and expected picks with the ellipse frame, and adds a
			// check of the static pen's color and width.
			EllipseFrameComponent ellipseFrame = new EllipseFrameComponent();

			ellipseFrame.StartPoint = new Point(0, 0);
			ellipseFrame.EndPoint = new Point(100, 200);

			Assertion.AssertEquals("Circle (0, 0) (100, 200)", ellipseFrame.StartPoint.X, 0);
			Assertion.AssertEquals("Circle (0, 0) (100, 200)", ellipseFrame.StartPoint.Y, 0);
			Assertion.AssertEquals("Circle (0, 0) (100, 200)", ellipseFrame.EndPoint.X, 100);
			Assertion.AssertEquals("Circle (0, 0) (100, 200)", ellipseFrame.EndPoint.Y, 200);

			Assertion.AssertEquals("Pick circle test", ellipseFrame.IsPicked(0, 0), true);
			Assertion.AssertEquals("Pick circle test", ellipseFrame.IsPicked(97, 198), true);
			Assertion.AssertEquals("Pick circle test", ellipseFrame.IsPicked(95, 200), false);

			ellipseFrame.StartPoint = new Point(205, 10);
			ellipseFrame.EndPoint = new Point(10, 5);

			Assertion.AssertEquals("Rectangle (205, 10) (10, 5)", ellipseFrame.StartPoint.X, 205);
			Assertion.AssertEquals("Rectangle (205, 10) (10, 5)", ellipseFrame.StartPoint.Y, 10);
			Assertion.AssertEquals("Rectangle (205, 10) (10, 5)", ellipseFrame.EndPoint.X, 10);
			Assertion.AssertEquals("Rectangle (205, 10) (10, 5)", ellipseFrame.EndPoint.Y, 5);

			Assertion.AssertEquals("Pick circle test", ellipseFrame.IsPicked(12, 2), true);
			Assertion.AssertEquals("Pick circle test", ellipseFrame.IsPicked(97, 198), false);
			Assertion.AssertEquals("Pick circle test", ellipseFrame.IsPicked(201, 7), true);

			Assertion.AssertEquals("Pen Rectangle Frame test", GraphicsComponent.DrawingPen.Color, Color.WhiteSmoke);
			Assertion.AssertEquals("Pen Rectangle Frame width test", GraphicsComponent.DrawingPen.Width, 2);

			drawPen.Dispose();

			amIPassed = true;
		} // end of image_graphics_special_effects: ellipse_frame
		#endregion // testcases for image_graphics_special_effects


		#region testcases for image_graphics_contrast_and_color
		[Test]  public void ContrastPlugInTest()
		{
			// Testcase 1: Contrast PlugIn-Test
			Console.WriteLine("image_contrast");
			// A 100x75 black bitmap with one colored pixel at (50,37). The effect on a single
			// value can be read at that pixel, and its black neighbour must stay unchanged.
			Bitmap bitmapBuffer = new Bitmap(100, 75);
			PlugInInterface contrastColorPlugIn = new PlugInInterface();
			int pixelNumX, pixelNumY;

			for (pixelNumY = 0; pixelNumY < bitmapBuffer.Height; pixelNumY++)
			{
				for (pixelNumX = 0; pixelNumX < bitmapBuffer.Width; pixelNumX++)
				{
					if ((pixelNumY == 37) && (pixelNumX == 50))
					{
						bitmapBuffer.SetPixel(pixelNumX, pixelNumY, Color.FromArgb(100, 75, 50));
					}
					else
					{
						bitmapBuffer.SetPixel(pixelNumX, pixelNumY, Color.FromArgb(0, 0, 0));
					}
				}
			}

			// SliderName selects the effect, and three integer parameters drive it, with unused
			// ones set to 0. Results are read from bitmapBuffer itself, so the plug-in is expected
			// to change the bitmap passed in TmpBitmap.
			contrastColorPlugIn.TmpBitmap = bitmapBuffer;
			contrastColorPlugIn.SliderName = "Contrast";
			contrastColorPlugIn.Param1 = 1;
			contrastColorPlugIn.Param2 = contrastColorPlugIn.Param3 = 0;
			contrastColorPlugIn.ApplyImageProcessing(null);

			Color centerColor = bitmapBuffer.GetPixel(50, 37);

			// With Param1 = 1, the pixel (100,75,50) is expected to become (255,255,183), while
			// the black pixel at (49,37) stays (0,0,0).
			Assertion.AssertEquals("Center Pixel Red Value",(int) centerColor.R, 255);
			Assertion.AssertEquals("Center Pixel Green Value",(int) centerColor.G, 255);
			Assertion.AssertEquals("Center Pixel Value",(int) centerColor.B , 183);

			centerColor = bitmapBuffer.GetPixel(49, 37);

			Assertion.AssertEquals("Center Pixel Red Value",(int) centerColor.R, 0);
			Assertion.AssertEquals("Center Pixel Green Value",(int) centerColor.G, 0);
			Assertion.AssertEquals("Center Pixel Value",(int) centerColor.B , 0);

			bitmapBuffer.Dispose();

			amIPassed = true;
		} // end of image_contrast_and_color: contrast


		[Test] public void ColorPlugInTest()
		{
			Color pixelColor;

			// Testcase 2: Color PlugIn-Test
			PlugInInterface contrastColorPlugIn = new PlugInInterface();
			Console.WriteLine("image_contrast_and_color");

			// create a bitmap of 125x90 pixels
			Bitmap bitmapBuffer = new Bitmap(125, 90);
			for (int pixelNumY = 0; pixelNumY < bitmapBuffer.Height; pixelNumY++)
			{
				for (int pixelNumX = 0; pixelNumX < bitmapBuffer.Width; pixelNumX++)
					bitmapBuffer.SetPixel(pixelNumX, pixelNumY, Color.FromArgb(110, 99, 76));
			}

			contrastColorPlugIn.TmpBitmap = bitmapBuffer;
			contrastColorPlugIn.SliderName = "Color";
			// The expected values equal each channel plus its parameter: 110+55=165, 99+8=107 and
			// 76+100=176, checked on every pixel of the uniform bitmap.
			contrastColorPlugIn.Param1 = 55;
			contrastColorPlugIn.Param2 = 8;
			contrastColorPlugIn.Param3 = 100;
			contrastColorPlugIn.ApplyImageProcessing(null);

			for (int pixelNumY = 0; pixelNumY < bitmapBuffer.Height; pixelNumY++)
			{
				for (int pixelNumX = 0; pixelNumX < bitmapBuffer.Width; pixelNumX++)
				{
					pixelColor = bitmapBuffer.GetPixel(pixelNumX, pixelNumY);

					Assertion.AssertEquals("Pixel Red Value",(int) pixelColor.R, 165);
					Assertion.AssertEquals("Pixel Green Value",(int) pixelColor.G, 107);
					Assertion.AssertEquals("Pixel Value",(int) pixelColor.B , 176);
				}
			}

			bitmapBuffer.Dispose();

			amIPassed = true;
		} // end of image_contrast_and_color: color

		[Test] public void RedEyePlugInTest()
		{
			Color pixelColor;

			// Testcase 3: Color PlugIn-Test
			PlugInInterface contrastColorPlugIn = new PlugInInterface();
			Console.WriteLine("image_contrast_and_color");

			// create a bitmap of 75x90 pixels
			Bitmap bitmapBuffer = new Bitmap(75, 90);
			for (int pixelNumY = 0; pixelNumY < bitmapBuffer.Height; pixelNumY++)
			{
				for (int pixelNumX = 0; pixelNumX < bitmapBuffer.Width; pixelNumX++)
					bitmapBuffer.SetPixel(pixelNumX, pixelNumY, Color.FromArgb(100, 198, 55));
			}

			contrastColorPlugIn.TmpBitmap = bitmapBuffer;
			contrastColorPlugIn.SliderName = "RedEye";
			// Only the 10x10 block with x from 50 to 59 and y from 45 to 54 is expected to change,
			// matching Param1 and Param2 as its corner and Param3 as its side.
			contrastColorPlugIn.Param1 = 50;
			contrastColorPlugIn.Param2 = 45;
			contrastColorPlugIn.Param3 = 10;
			contrastColorPlugIn.ApplyImageProcessing(null);

			for (int pixelNumY = 0; pixelNumY < bitmapBuffer.Height; pixelNumY++)
			{
				for (int pixelNumX = 0; pixelNumX < bitmapBuffer.Width; pixelNumX++)
				{
					pixelColor = bitmapBuffer.GetPixel(pixelNumX, pixelNumY);

					// The bounds are half-open, so x = 60 and y = 55 already count as outside. Red
					// drops from 100 to 80 inside the block, and green and blue stay the same
					// everywhere.
					if ((pixelNumX >= 50) && (pixelNumX < 60) && (pixelNumY >= 45) && (pixelNumY < 55))
						Assertion.AssertEquals("Pixel Red Value",(int) pixelColor.R, 80);
					else
						Assertion.AssertEquals("Pixel Red Value",(int) pixelColor.R, 100);

					Assertion.AssertEquals("Pixel Green Value",(int) pixelColor.G, 198);
					Assertion.AssertEquals("Pixel Value",(int) pixelColor.B , 55);
				}
			}

			bitmapBuffer.Dispose();

			amIPassed = true;
		} // end of image_contrast_and_color: red eye

		[Test] public void BrightnessPlugInTest()
		{
			Color pixelColor;

			// Testcase 3: Color PlugIn-Test
			PlugInInterface contrastColorPlugIn = new PlugInInterface();
			Console.WriteLine("image_brightness");

			// create a bitmap of 75x90 pixels
			Bitmap bitmapBuffer = new Bitmap(75, 90);
			for (int pixelNumY = 0; pixelNumY < bitmapBuffer.Height; pixelNumY++)
			{
				for (int pixelNumX = 0; pixelNumX < bitmapBuffer.Width; pixelNumX++)
					bitmapBuffer.SetPixel(pixelNumX, pixelNumY, Color.FromArgb(100, 198, 55));
			}

			contrastColorPlugIn.TmpBitmap = bitmapBuffer;
			contrastColorPlugIn.SliderName = "Brightness";
			// With Param1 = 10, the channels rise from (100,198,55) to (106,210,58), which is by
			// 6, 12 and 3. The expected change grows with the channel value rather than being a
			// fixed offset.
			contrastColorPlugIn.Param1 = 10;
			contrastColorPlugIn.Param2 = 0;
			contrastColorPlugIn.Param3 = 0;
			contrastColorPlugIn.ApplyImageProcessing(null);

			for (int pixelNumY = 0; pixelNumY < bitmapBuffer.Height; pixelNumY++)
			{
				for (int pixelNumX = 0; pixelNumX < bitmapBuffer.Width; pixelNumX++)
				{
					pixelColor = bitmapBuffer.GetPixel(pixelNumX, pixelNumY);

					Assertion.AssertEquals("Pixel Red Value",(int) pixelColor.R, 106);
					Assertion.AssertEquals("Pixel Green Value",(int) pixelColor.G, 210);
					Assertion.AssertEquals("Pixel Value",(int) pixelColor.B , 58);
				}
			}

			bitmapBuffer.Dispose();

			amIPassed = true;
		} // end of image_contrast_and_color: brightness
		#endregion // testcases for image_graphics_contrast_and_color


		#region testcases for image_text_annotations
		/// <summary>
		/// Returns true only when both bitmaps have the same size and every pixel's Color compares
		/// equal. The size check comes first so GetPixel on bitmap2 never goes out of bounds. It
		/// stops at the first differing pixel, and an 800x600 pair means up to 480,000 GetPixel
		/// pairs.
		/// </summary>
		public bool CompareBitmaps(Bitmap bitmap1, Bitmap bitmap2)
		{
			if (bitmap1.Size != bitmap2.Size)
				return false;

			for (int y = 0; y < bitmap1.Height; ++y)
				for (int x = 0; x < bitmap1.Width; ++x)
					if (bitmap1.GetPixel(x, y) != bitmap2.GetPixel(x, y))
						return false;
			return true;
		}

		/// <summary>
		/// Regression test for OGL3DText.
		/// </summary>
		[Test] public void OGL3DTextTest()
		{
			Bitmap reference = null;
			// An 800x600 dark gray background that the first string is drawn onto.
			Bitmap background = new Bitmap(800, 600);

			for (int x = 0; x < background.Width; ++x)
				for (int y = 0; y < background.Height; ++y)
					background.SetPixel(x, y, Color.DarkGray);

			// OGL3DText is set up through static properties that keep their values between Render
			// calls. Each later step changes only what differs, which is why the earlier rotation
			// axis is set back to 0 when the next axis is used.
			OGL3DText.Image = background;
			OGL3DText.Color = Color.Red;
			OGL3DText.Text = "OpenGL";
			// One Font is reused for all three strings and disposed only at the end of the test.
			OGL3DText.Font = new Font("Arial Black", 40);
			OGL3DText.Placement = new Rectangle(0, 0, 400, 400);
			OGL3DText.RotationX = 30;
			reference = OGL3DText.Render();
			Assertion.AssertNotNull("First string.", reference);

			// The previous Image is disposed, and the last Render result becomes the Image for the
			// next string, so the three words are layered onto one picture.
			OGL3DText.Image.Dispose();
			OGL3DText.Image = reference;
			OGL3DText.Color = Color.LightBlue;
			OGL3DText.Text = "and";
			OGL3DText.Placement = new Rectangle(200, 0, 600, 600);
			OGL3DText.RotationX = 0;
			OGL3DText.RotationY = 60;
			reference = OGL3DText.Render();
			Assertion.AssertNotNull("Second string.", reference);

			OGL3DText.Image.Dispose();
			OGL3DText.Image = reference;
			OGL3DText.Color = Color.LightGreen;
			OGL3DText.Text = ".NET";
			OGL3DText.Placement = new Rectangle(400, 200, 400, 400);
			OGL3DText.RotationY = 0;
			OGL3DText.RotationZ = 30;
			reference = OGL3DText.Render();
			Assertion.AssertNotNull("Third string.", reference);

			// The final render is compared pixel by pixel with output.png from the working
			// directory, and the using block disposes the loaded file bitmap after the check.
			using (Bitmap output = new Bitmap("output.png"))
				Assertion.AssertEquals("Compare with reference image", true, CompareBitmaps(reference, output));

			// At this point reference holds the third render and OGL3DText.Image the second, so
			// both are disposed.
			reference.Dispose();
			OGL3DText.Image.Dispose();
			OGL3DText.Font.Dispose();

			amIPassed = true;
		}
		#endregion // testcases for image_text_annotations
	}

	// Definition of a delegate type for our event
	// This is actually not class definition, it merely defines
	// the protocol to be followed by registered events
	public delegate void EventHandler(object sender, System.EventArgs args);
}
