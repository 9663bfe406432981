using System.Windows;
using MahApps.Metro.Controls;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Asks for a user name and password for the named server; confirming sets DialogResult and
    /// leaves them in UserName and Password.
    /// </summary>
    public partial class dlgCredentials : MetroWindow
    {
        public dlgCredentials(string serverName)
        {
            InitializeComponent();
            Title = LMC.Phrase["Credentials"];
            lblServer.Text = serverName;
        }

        public string UserName { get; private set; }

        public string Password { get; private set; }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            UserName = txtUserName.Text;
            Password = pwdPassword.Password;
            DialogResult = true;
        }
    }
}
