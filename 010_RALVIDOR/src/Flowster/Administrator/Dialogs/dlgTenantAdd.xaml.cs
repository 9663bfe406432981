/*
 * Collects a new tenant's name, database connection fields and an optional logo. On OK it checks
 * the name and the required fields. If they pass, it builds a CTenant with a Database_DTO, stores
 * it in result and closes with DialogResult true; any failed check shows a message and keeps the
 * dialog open. The logo is handled on its own: the chosen file is size-checked, decoded for a
 * preview and read into Logo. This code never copies Logo into result, so the caller reads both
 * properties.
 */
using System;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using Microsoft.Win32;


namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgTenantAdd.xaml
    /// </summary>
    public partial class dlgTenantAdd
    {


        /// <summary>
        /// Starts as an empty tenant and is replaced only by a successful OK, so after cancel the
        /// caller sees that empty object, not null.
        /// </summary>
        public CTenant result = new CTenant();


        public dlgTenantAdd()
        {
            InitializeComponent();
        }

        public byte[] Logo { get; set; }

        private void btnClntOK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The uniqueness lookup runs before the empty checks, so an empty name is also sent to
            // the service first.
            if (ServiceInterface.TenantNameExists(txtTenantName.Text))
            {
                System.Windows.MessageBox.Show(LMC.Phrase["Tenant name bust be unique. Please choose a different name!"]);
                return;

            }

            // Only an exactly empty string is rejected; whitespace passes every one of these
            // checks.
            if (txtTenantName.Text == string.Empty)
            {
                System.Windows.MessageBox.Show(LMC.Phrase["Name cannot be empty!"]);
                return;

            }

            if (txtServerIP.Text == string.Empty)
            {
                System.Windows.MessageBox.Show(LMC.Phrase["IP cannot be empty!"]);
                return;

            }

            if (txtServerName.Text == string.Empty)
            {
                System.Windows.MessageBox.Show(LMC.Phrase["Server Name cannot be empty!"]);
                return;

            }

            if (txtDBName.Text == string.Empty)
            {
                System.Windows.MessageBox.Show(LMC.Phrase["Database Name cannot be empty!"]);
                return;

            }

            // SQLInstance has no check and may be empty; the other four fields are known to be
            // non-empty here.
            var myTenant = new CTenant();

            myTenant.Name = this.txtTenantName.Text;

            var myDB = new Database_DTO();
            myDB.ServerIP = this.txtServerIP.Text;
            myDB.ServerName = this.txtServerName.Text;
            myDB.SQLInstance = this.txtSQLInstance.Text;
            myDB.DBName = this.txtDBName.Text;

            myTenant.MappedDb = myDB;

            this.result = myTenant;
            this.DialogResult = true;
            this.Close();
        }

        private void btnClntCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }

        private void btnSetLogo_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            OpenFileDialog logoFileDialog = new OpenFileDialog();
            logoFileDialog.Filter = "Graphic Files(*.jpg, *.ico, *.png, *.bmp, *.gif)|*.jpg;*.ico;*.png;*.bmp;*.gif|Icon Files(*.ico)|*.ico|JPEG Files(*.jpg)|*.jpg|All Files(*.*)|*.*";
            logoFileDialog.Multiselect = false;
            logoFileDialog.Title = "Select Tenant Logo File";
            logoFileDialog.CheckPathExists = true;

            if (logoFileDialog.ShowDialog() == true)
            {
                string fileName = logoFileDialog.FileName;
                FileInfo fInfo = new FileInfo(fileName);

                // The limit is 200 * 1024 = 204,800 bytes; a file of exactly that size passes, one
                // byte more is rejected before any decoding.
                if (fInfo.Length > 200 * 1024)
                {
                    System.Windows.MessageBox.Show(LMC.Word["MG147", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["image_too_large", LMC.TranslateTypes.UpperFirstLetters], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    return;
                }

                BitmapImage bit = new BitmapImage();
                // EndInit decodes the file and throws for unreadable images, so Logo and the
                // preview are set only after decoding succeeds; a failure leaves their previous
                // values in place.
                try
                {
                    bit.BeginInit();
                    bit.UriSource = new Uri(fileName, UriKind.RelativeOrAbsolute);
                    bit.EndInit();
                    this.Logo = File.ReadAllBytes(fInfo.FullName);
                    this.imgLogo.Source = bit;
                }
                catch (Exception)
                {
                    System.Windows.MessageBox.Show(LMC.Word["MG309", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters],System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    return;
                }

                // Images up to 256 pixels on each side pass; for example 256x256 passes, while
                // 257x100 shows the message.
                if (bit.PixelWidth > 256 || bit.PixelHeight > 256)
                {
                    System.Windows.MessageBox.Show(LMC.Word["MG146", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    return;
                }
            } 
        }
    }
}
