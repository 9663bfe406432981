/*
 * Collects the name, value and description of a new setting for a client. The constructor taking a
 * client ties the setting to it; the parameterless one uses a fresh CClient. OK requires a name,
 * then a value, then asks the service whether the name already exists for client.ID. Only after
 * these checks does it fill setting, append it to client.Settings and close with DialogResult
 * true. The description may be empty.
 */
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgClientSetting.xaml
    /// </summary>
    public partial class dlgClientSetting : MetroWindow
    {
        public AdministrationService.CClientSetting setting = new AdministrationService.CClientSetting();
        public AdministrationService.CClient client = new AdministrationService.CClient();

        public dlgClientSetting()
        {
            InitializeComponent();
            txtSettingName.Focus();
            TranslateClientSettings();
        }

        public dlgClientSetting(AdministrationService.CClient passedClient)
        {
            InitializeComponent();
            client = passedClient;
            txtSettingName.Focus();
            TranslateClientSettings();
        }

        /// <summary>
        /// Shared by both constructors to put translated texts on the title, labels and cancel
        /// button.
        /// </summary>
        private void TranslateClientSettings()
        {
            this.Title = Classes.LMC.Word["add_setting", Classes.LMC.TranslateTypes.UpperFirstLetters];
            lblSettingName.Content = Classes.LMC.Word["setting_name", Classes.LMC.TranslateTypes.UpperFirstLetters];
            lblSettingValue.Content = Classes.LMC.Word["setting_value", Classes.LMC.TranslateTypes.UpperFirstLetters];
            lblSettingDescription.Content = Classes.LMC.Word["setting_description", Classes.LMC.TranslateTypes.UpperFirstLetters];
            btnCancelTXT.Text = Classes.LMC.Word["cancel", Classes.LMC.TranslateTypes.UpperFirstLetters];
        }

        /// <summary>
        /// new Client setting ok button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            if (txtSettingName.Text != "")
            {
                if (txtSettingValue.Text != "")
                {
                    // Runs only after both local checks pass, so empty input never reaches the
                    // service; a duplicate shows a message and keeps the dialog open.
                    if (Classes.ServiceInterface.CheckSettingExists(txtSettingName.Text, client.ID))
                    {
                        MessageBox.Show(Classes.LMC.Word["MG41", Classes.LMC.TranslateTypes.UpperFirstLetters], Classes.LMC.Word["info", Classes.LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }
                    // The setting is tagged with the same client.ID used in the duplicate check,
                    // and the same object is both kept in setting and added to client.Settings.
                    setting.ClientID = client.ID;
                    setting.ClientSettingName = txtSettingName.Text;
                    setting.ClientSettingValue = txtSettingValue.Text;
                    setting.ClientSettingDescription = txtSettingDescription.Text;
                    client.Settings.Add(setting);
                    this.DialogResult = true;
                    this.Close();
                }
                else
                {
                    // Reached when a name is present but the value is empty.
                    MessageBox.Show(Classes.LMC.Word["MG42", Classes.LMC.TranslateTypes.UpperFirstLetters], Classes.LMC.Word["info", Classes.LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            else
            {
                MessageBox.Show(Classes.LMC.Word["MG43", Classes.LMC.TranslateTypes.UpperFirstLetters], Classes.LMC.Word["info", Classes.LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void btnClntCancel_Click(object sender, RoutedEventArgs e)
        {
            // False leaves client.Settings without the new entry.
            this.DialogResult = false;
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Classes.AdministratorThemeManager.ApplyTheme(this);
        }
    }
}
