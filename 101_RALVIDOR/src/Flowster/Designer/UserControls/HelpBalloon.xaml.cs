/*
 * A help icon that opens a Balloon showing Caption at Position when the mouse enters its image. At
 * most one balloon per control is open at a time.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RALVIDOR.Flowster.Designer.UserControls
{
    /// <summary>
    /// Interaction logic for HelpHint.xaml
    /// </summary>
    public partial class HelpBalloon : UserControl
    {
        /// <summary>
        /// This field is non-null only while a balloon is open. BalloonClosed clears it so the next
        /// hover can open a fresh one.
        /// </summary>
        private Balloon balloon;
        
        public HelpBalloon()
        {
            InitializeComponent();
        }

        public string Caption { get; set; }
        public Balloon.Position Position { get; set; }

        private void ImageMouseEnter(object sender, MouseEventArgs e)
        {
            // Without this guard, every hover while a balloon is showing would stack another
            // balloon.
            if (balloon == null)
            {
                balloon = new Balloon(this, Caption, Position);
                balloon.Closed += new System.EventHandler(BalloonClosed);
                balloon.Show();
            }
        }

        private void BalloonClosed(object sender, System.EventArgs e)
        {
            balloon = null;
        }
    }
}
