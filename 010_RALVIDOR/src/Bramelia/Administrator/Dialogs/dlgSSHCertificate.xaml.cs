/*
 * Collects machine, username, port, passphrase and a certificate file, then asks ServiceInterface
 * to open an SSH connection with them. The properties read and write the controls directly, so a
 * caller can prefill them before showing the dialog and read them afterwards. After OK, IsOpened
 * holds the connection result, while DialogResult is true whenever the call returned without
 * throwing.
 */
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;
using Microsoft.Win32;
using System;
using System.Windows;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgSSHCertificate.xaml
    /// </summary>
    public partial class dlgSSHCertificate
    {
        /// <summary>
        /// Result of SSHConnectWithCertificate; it can be false even when DialogResult is true.
        /// </summary>
        public bool IsOpened;
        /// <summary>
        /// Certificate text set through CertificateContent; the OK handler uses it only when the
        /// path box is empty.
        /// </summary>
        private string certificateContent = "";

        public dlgSSHCertificate()
        {
            InitializeComponent();

            // translate //
            Title = new Translate("Connect with SSH certificate");

            lblCertificatePath.Content = LMC.Phrase["Certificate Path"];
            lblMachine.Content = LMC.Phrase["Machine"];
            lblPassword.Content = LMC.Phrase["Certificate Passphrase"];
            lblUsername.Content = LMC.Phrase["Username"];
        }

        public string Machine
        {
            get { return txtMachine.Text; }
            set { txtMachine.Text = value; }
        }
        public string Username
        {
            get { return txtUsername.Text; }
            set { txtUsername.Text = value; }
        }
        public int Port
        {
            // Falls back to 22 when the text is not an integer, e.g. "" or "ssh".
            get { 
                try {
                    return Convert.ToInt32(txtPort.Text); 
                } catch {
                    return 22;
                }
            }
            set { txtPort.Text = value.ToString(); }
        }
        public string Password
        {
            get { return pwdPassword.Password; }
            set { pwdPassword.Password = value; }
        }

        public string CertificateContent
        {
            // Reads the file named in the path box on each access; any failure, an empty path
            // included, yields "".
            get
            {
                try {
                    return System.IO.File.ReadAllText(txtCertificatePath.Text);
                } catch {
                    return "";
                }
             }
            set
            {
                this.certificateContent = value;
            }
        }

        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Unlike the Port property, the port is converted directly here, so non-numeric
                // text throws and lands in the catch below.
                bool ok = ServiceInterface.SSHConnectWithCertificate(txtMachine.Text, txtUsername.Text, Convert.ToInt32(txtPort.Text), pwdPassword.Password, txtCertificatePath.Text != "" ? System.IO.File.ReadAllText(txtCertificatePath.Text) : certificateContent);
                
                IsOpened = ok;
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                // Errors leave the dialog open so the user can correct the input and retry.
                MessageBox.Show(ex.Message,"Error",MessageBoxButton.OK);
            }
        }

        private void btnClntCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }

        private void btnBrowserR_Click(object sender, RoutedEventArgs e)
        {

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = new Translate("Choose the linux ssh certificate");
            // ShowDialog returns bool?; the path is set only when the user confirms a file.
            if (dlg.ShowDialog().Value)
            {
                string filename = dlg.FileName;
                this.txtCertificatePath.Text = filename;
            }
        }
    }
}
