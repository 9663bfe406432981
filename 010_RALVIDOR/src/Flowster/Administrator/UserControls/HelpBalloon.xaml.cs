using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.UserControls
{
    /// <summary>A help mark beside a field; Caption is the help text it shows.</summary>
    public partial class HelpBalloon : UserControl
    {
        public static readonly DependencyProperty CaptionProperty =
            DependencyProperty.Register("Caption", typeof(string), typeof(HelpBalloon), new PropertyMetadata(string.Empty));

        public HelpBalloon()
        {
            InitializeComponent();
        }

        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }
    }
}
