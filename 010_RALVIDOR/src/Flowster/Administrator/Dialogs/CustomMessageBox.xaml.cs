/*
 * Shows a message in a window titled by the caller, using the window itself as the binding source
 * for the text; the button closes it.
 */
using System.Windows;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for CustomMessageBox.xaml
    /// </summary>
    public partial class CustomMessageBox : Window
    {
        public CustomMessageBox(string message, string title)
        {
            // Set before the bindings are built, since this property raises no change notice.
            TextMessage = message;
            DataContext = this;
            InitializeComponent();
            this.Title = title;
        }

        public string TextMessage { get; set; }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
