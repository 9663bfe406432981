/*
 * Builds one setting for an agent and appends it to that agent's Settings list, so the caller sees
 * the result both there and in the public setting field. Checks run in order: a name is required,
 * then a value, then the name must not already be among the agent's settings. Each failure shows a
 * message and keeps the window open, while the description may stay empty. Both constructors
 * translate the labels, and the theme is applied once the window has loaded.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;
using System.Linq;
using System.Windows;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgAgentSetting.xaml
    /// </summary>
    public partial class dlgAgentSetting : MetroWindow
    {
        public CAgentSetting setting = new CAgentSetting();
        /// <summary>
        /// The parameterless constructor keeps this default agent, and the OK handler calls Any on
        /// its Settings, so that list must exist before OK is pressed.
        /// </summary>
        public CAgent agent = new CAgent();
        public dlgAgentSetting()
        {
            InitializeComponent();
            txtSettingName.Focus();
            TranslateAgentSetting();
        }

        public dlgAgentSetting(CAgent passedAgent)
        {
            InitializeComponent();
            // The OK handler checks and extends this agent's Settings list.
            agent = passedAgent;
            txtSettingName.Focus();
			TranslateAgentSetting();
		}
        private void TranslateAgentSetting() {
            //Translate
            Title = LMC.Word["add_setting", LMC.TranslateTypes.UpperFirstLetters];
            lblSettingName.Content = LMC.Word["setting_name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblSettingValue.Content = LMC.Word["setting_value", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblSettingDescription.Content = LMC.Word["setting_description", LMC.TranslateTypes.UpperFirstLetters] + ":";
            btnCancel.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            if (txtSettingName.Text != "")
            {
                if (txtSettingValue.Text != "")
                {
                    // string.Equals compares case-sensitively, so "Timeout" and "timeout" count as
                    // different settings.
                    if (agent.Settings.Any(settings => settings.AgentSettingName.Equals(txtSettingName.Text)))
                    {
                        MessageBox.Show(LMC.Word["MG29", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                    // The setting takes the agent's ID as it is when OK is pressed.
                    setting.AgentID = agent.ID;
                    setting.AgentSettingName = txtSettingName.Text;
                    setting.AgentSettingValue = txtSettingValue.Text;
                    setting.AgentSettingDescription = txtSettingDescription.Text;
                    // The setting is added to the list before the dialog closes, so the agent
                    // already holds it when ShowDialog returns true.
                    agent.Settings.Add(setting);
                    DialogResult = true;
                    Close();
                }
                else
                {
                    MessageBox.Show(LMC.Word["MG30", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
            else
            {
                MessageBox.Show(LMC.Word["MG31", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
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
