/*
 * Collects the settings of one remote instance (name, description, API user, URL, password and
 * GUID), either to create it inside a folder or to edit an existing one. The folder constructor
 * leaves the dialog in add mode, while the instance constructor fills the fields and turns on edit
 * mode. On OK every field must be non-blank. The values are then written into the instance and
 * sent to ServiceInterface, as an add or an edit depending on the mode. A true DialogResult tells
 * the caller to read the public instance field. Cancel returns false without any service call.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using System;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgAddInstance.xaml
    /// </summary>
    public partial class dlgAddInstance : MetroWindow
    {
        /// <summary>
        /// In edit mode this is the caller's own object, so OK changes it in place as well as on
        /// the service.
        /// </summary>
        public CInstance instance = new CInstance();  //This is the instance retrieved from this dialog
        public CInstanceFolder fold = new CInstanceFolder(); //folder the instance belongs to
        /// <summary>
        /// Stays false unless the dialog was built through the instance constructor; the OK handler
        /// uses it to choose between add and edit.
        /// </summary>
        private bool editmode;
        public dlgAddInstance(CInstanceFolder folder)
        {
            InitializeComponent();
            txtSettingName.Focus();
            // Kept so the add call knows the target folder; the edit path never reads it.
            fold = folder;

            Title = LMC.Phrase["Add instance"];
            lblFolderName.Content = LMC.Phrase["Instance name"] + ":";
            lblFolderDescription.Content = LMC.Phrase["Instance description"] + ":";
            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }


        public dlgAddInstance(CInstance instanceSent)
        {
            editmode = true;
            InitializeComponent();
            txtSettingName.Focus();
            Title = LMC.Phrase["Edit instance"];
            lblFolderName.Content = LMC.Phrase["Instance name"] + ":";
            lblFolderDescription.Content = LMC.Phrase["Instance description"] + ":";
            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];

            txtapiguid.Text = instanceSent.GUID;
            txtapipassword.Password = instanceSent.Password;
            txtapiurl.Text = instanceSent.URL;
            txtapiuser.Text = instanceSent.APIUser;
            txtSettingDescription.Text = instanceSent.Description;
            txtSettingName.Text = instanceSent.Name;
            instance = instanceSent;
        }

        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {

            // Whitespace-only entries count as empty: a name of three spaces blocks saving and the
            // dialog stays open.
            if (String.IsNullOrWhiteSpace(txtSettingName.Text) || String.IsNullOrWhiteSpace(txtSettingDescription.Text) || String.IsNullOrWhiteSpace(txtapiuser.Text) ||
                String.IsNullOrWhiteSpace(txtapiurl.Text) || string.IsNullOrWhiteSpace(txtapipassword.Password) || string.IsNullOrWhiteSpace(txtapiguid.Text))
            {
                MessageBox.Show(LMC.Phrase["Please fill in all the required fields."],
                                LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]);

                return;
            }




            if (!editmode)
            {

                instance.GUID = txtapiguid.Text;
                instance.Password = txtapipassword.Password;
                instance.URL = txtapiurl.Text;
                instance.APIUser = txtapiuser.Text;
                instance.Description = txtSettingDescription.Text;
                instance.Name = txtSettingName.Text;
                // The service returns the new ID, which is stored so the caller gets back an
                // instance with its ID set.
                instance.ID = ServiceInterface.AddFlowsterInstance(instance, fold);

                // Setting DialogResult on a window shown with ShowDialog also closes it and hands
                // true back to the caller.
                DialogResult = true;

                Close();
            }
            else
            {
                //we are in edit mode hence we need to edit properties of the existing instance and return that back
                instance.GUID = txtapiguid.Text;
                instance.Password = txtapipassword.Password;
                instance.URL = txtapiurl.Text;
                instance.APIUser = txtapiuser.Text;
                instance.Description = txtSettingDescription.Text;
                instance.Name = txtSettingName.Text;
                ServiceInterface.EditFlowsterInstance(instance);
                DialogResult = true;

                Close();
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


    }
}
