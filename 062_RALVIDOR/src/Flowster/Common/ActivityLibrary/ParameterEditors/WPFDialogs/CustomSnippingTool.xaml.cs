/*
 * Lets the user drag a rectangle over a frozen capture of the screen and returns that region as an
 * image. The constructor hides the main window, stretches this window over the virtual screen
 * under a half-transparent white overlay, and grabs the screen into printscreen. Once
 * StartSnipping has been called, the mouse handlers record the press point and drag size.
 * Releasing the button then crops printscreen, puts the crop on the clipboard, stores it as base64
 * BMP text in SelectedPattern and closes with DialogResult true.
 */
namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
	using System;
	using System.Drawing.Drawing2D;
	using System.IO;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;
	using System.Windows.Shapes;

	/// <summary>
	/// Interaction logic for CustomSnippingTool.xaml
	/// </summary>
	public partial class CustomSnippingTool : Window
	{
		/// <summary>
		/// Set only by StartSnipping; while false, dragging draws nothing and releasing the button
		/// does not finish.
		/// </summary>
		private bool started = false;
		private int selectedX;
		private int selectedY;
		private int selectedWidth;
		private int selectedHeight;
		private System.Drawing.Bitmap printscreen;

		public string SelectedPattern { get; internal set; }

		public CustomSnippingTool()
		{
			InitializeComponent();
			System.Windows.Application.Current.MainWindow.Hide();

			this.Left = SystemParameters.VirtualScreenLeft;
			this.Top = SystemParameters.VirtualScreenTop;
			this.Width = SystemParameters.VirtualScreenWidth;
			this.Height = SystemParameters.VirtualScreenHeight;

			RectangleGeometry rectangle = new RectangleGeometry();
			rectangle.Rect = new Rect(0, 0, SystemParameters.VirtualScreenWidth, SystemParameters.VirtualScreenHeight);

			System.Windows.Shapes.Path path = new System.Windows.Shapes.Path();
			path.Fill = Brushes.White;
			path.Stroke = Brushes.Black;
			path.Opacity = 0.5;
			path.Data = rectangle;

			canvas.Children.Add(path);

            printscreen = new System.Drawing.Bitmap((int)Width, (int)Height);
            // Copies a Width by Height block starting at screen point (0,0) into printscreen; the
            // crop later reads from this bitmap, not from the live screen.
            System.Drawing.Graphics.FromImage(printscreen).CopyFromScreen(0, 0, 0, 0, printscreen.Size);
            using (MemoryStream ms = new MemoryStream())
            {
                printscreen.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
            }

            this.Cursor = Cursors.Cross;
		}

		public void StartSnipping()
		{
			started = true;
		}

		private void Canvas_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
		{
			if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed && started)
			{
				System.Drawing.Point mPos = System.Windows.Forms.Control.MousePosition;
				// Size is the absolute distance from the press point: pressing at (100,50) and
				// moving to (300,200) gives 200 by 150, while the highlight stays anchored at the
				// press point.
				selectedWidth = Math.Abs(mPos.X - selectedX);
				selectedHeight = Math.Abs(mPos.Y - selectedY);

				this.rectangle.SetValue(Canvas.LeftProperty, ((double)selectedX));
				this.rectangle.SetValue(Canvas.TopProperty, ((double)selectedY));

				this.rectangle.Width = selectedWidth;
				this.rectangle.Height = selectedHeight;

				this.rectangle.Fill = new SolidColorBrush() { Color = Colors.Green, Opacity = 0.75 };
			}
		}

		/// <summary>
		/// Saves the printscreen to clipboard.
		/// </summary>
		private void SaveToClipboard()
		{
			System.Drawing.Rectangle CaptureRectangle = new System.Drawing.Rectangle(selectedX, selectedY, selectedWidth, selectedHeight);
			System.Drawing.Bitmap target = new System.Drawing.Bitmap(selectedWidth, selectedHeight);
			System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(target);
			graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
			graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
			// Draws the CaptureRectangle region of printscreen at the target's origin, so target
			// holds just the selected pixels.
			graphics.DrawImage(printscreen, 0, 0, CaptureRectangle, System.Drawing.GraphicsUnit.Pixel);
			System.Windows.Forms.Clipboard.SetImage(target);
			// fill with base64 encoded image
			using (MemoryStream ms = new MemoryStream())
			{
				target.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
				this.SelectedPattern = Convert.ToBase64String(ms.ToArray());
			}
		}

		#region Events

		private void canvas_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			System.Drawing.Point mPos = System.Windows.Forms.Control.MousePosition;
			this.selectedX = mPos.X;
			this.selectedY = mPos.Y;
		}

		private void canvas_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Finishing needs a non-zero drag size; a click with no earlier drag leaves both at
			// zero and the window stays open.
			if (selectedWidth > 0 && selectedHeight > 0 && started)
			{
				SaveToClipboard();
				this.DialogResult = true;
				this.Close();
			}
		}

		#endregion
	}
}
