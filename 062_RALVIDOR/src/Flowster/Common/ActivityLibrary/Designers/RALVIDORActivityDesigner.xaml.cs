using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.Designers
{
    public partial class RALVIDORActivityDesigner
    {
        /// <summary>
        /// Sets a 16x16 icon from an image in the TalveNix.Common assembly. Any failure is shown in
        /// a message box instead of escaping the constructor, so the designer still opens without
        /// its icon.
        /// </summary>
        public RALVIDORActivityDesigner()
        {
            InitializeComponent();

            try
            {
                var icon = new ImageDrawing()
                {
                    Rect = new Rect(new Size(16, 16))
                };
                icon.ImageSource = new BitmapImage(new Uri("pack://application:,,,/TalveNix.Common;component/Resources/Images/syst_pict_s_wf_128x128.png", UriKind.RelativeOrAbsolute));
                this.Icon = new DrawingBrush(icon);
            }
            catch(Exception ex)
            {                
                string caption = "An error has occured: " + ex.Message;
                if (ex.InnerException != null)
                    caption += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;

                MessageBox.Show(caption);
            }
        }
    }
}
