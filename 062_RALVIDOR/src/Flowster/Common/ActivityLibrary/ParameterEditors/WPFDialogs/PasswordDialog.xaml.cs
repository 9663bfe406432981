/*
 * Collects a password in a PasswordBox. The caller can then get it back TripleDES-encrypted, after
 * the window closes with DialogResult true.
 */
using RALVIDOR.Helpers.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.WPFDialogs
{
    /// <summary>
    /// Interaction logic for PasswordDialog.xaml
    /// </summary>
    public partial class PasswordDialog : Window
    {
        /// <summary>
        /// The key comes from Globals.GetString(Globals.lsb). The plain password is exposed only as
        /// the encrypted string returned here.
        /// </summary>
        internal string GetEncryptedPassword() => Encrypt.TripleDES(this.uiPbxPassword.Password, Globals.GetString(Globals.lsb));

        public PasswordDialog()
        {
            this.InitializeComponent();
            this.Activate();
            this.uiPbxPassword.Focus();
        }

        private void uiBtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = new bool?(false);
            this.Close();
        }

        private void uiBtnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = new bool?(true);
            this.Close();
        }
    }
}
