/*
 * Error dialog that, when loaded, shows "Cannot connect to <Message> host." using the Message set
 * by the caller, and opens clicked hyperlinks through the shell.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgWebServiceError.xaml
    /// </summary>
    public partial class dlgWebServiceError : MetroWindow
    {
        private string _message;
        /// <summary>
        /// Plain property without change notification; it must be set before the window loads,
        /// because the label text is built only once, in the Loaded handler.
        /// </summary>
        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
            }
        }

        public dlgWebServiceError()
        {
            InitializeComponent();
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            lblMsg.Content = "Cannot connect to " + _message + " host.";
        }

        /// <summary>
        /// The event is marked handled after the link is started, so the window does not navigate
        /// itself.
        /// </summary>
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;

        }
    }
}
