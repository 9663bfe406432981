/*
 * Lets the user pick a point on the shown image and reports it as an offset from the image's
 * centre. The button arms selection and switches to a crosshair cursor. The next left-button
 * release on the image computes the offset, shows it, stores it in offsetPoint, disarms and
 * restores the cursor. OK and Cancel only set DialogResult; offsetPoint keeps the last point
 * picked, or (0,0) if none was.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
    public partial class SelectOffsetPointDialog : Window
    {
        /// <summary>
        /// True only between the button click and the next release on the image, so clicks made
        /// before arming are ignored.
        /// </summary>
        private bool start = false;
        private Cursor originalCursor;

        public Point offsetPoint { get; set; }

        public SelectOffsetPointDialog()
        {
            InitializeComponent();
        }

        void uiBtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        void uiBtnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void uiBtnClickPoint_Click(object sender, RoutedEventArgs e)
        {
            start = true;
            originalCursor = this.Cursor;
            this.Cursor = Cursors.Cross;
        }

        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (start)
            {
                Point windowPoint = e.GetPosition(img_selectedPattern);


                // The offset is measured from the image's centre in its rendered size: with
                // ActualWidth 200, ActualHeight 100 and a click at (150, 20), the offset is (50,
                // -30).
                Double offsetX = windowPoint.X - img_selectedPattern.ActualWidth / 2;
                Double offsetY = windowPoint.Y - img_selectedPattern.ActualHeight / 2;

                // ToString uses the current culture, so the decimal separator can vary.
                txt_X.Text = offsetX.ToString();
                txt_Y.Text = offsetY.ToString();

                offsetPoint = new Point(offsetX, offsetY);

                start = false;
                this.Cursor = originalCursor;
            }
        }
    }
}
