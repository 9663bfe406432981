/*
 * Collects a name and description for a new agent in a modal window and hands the result back
 * through the public Agent field when DialogResult is true. The OK handler rejects an empty name
 * or one that the service reports as existing, then fills in the agent, gives it a hash and an
 * empty settings list. Labels are translated in the constructor, and the theme is applied once the
 * window has loaded.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;
using System;
using System.Windows;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgAgent.xaml
    /// </summary>
    public partial class dlgAgent : MetroWindow
    {
        /// <summary>
        /// The caller reads this after ShowDialog returns true; its ID goes with the typed name to
        /// CheckAgentExists.
        /// </summary>
        public CAgent Agent = new CAgent();

        public dlgAgent()
        {
            InitializeComponent();
            txtAgentName.Focus();

            //Translate
            Title = LMC.Word["add_agent", LMC.TranslateTypes.UpperFirstLetters];
            btnAgentName.Content = LMC.Word["agent_name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            btnAgentDescription.Content = LMC.Word["agent_description", LMC.TranslateTypes.UpperFirstLetters] + ":";
            btnCancel.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            if (txtAgentName.Text != "")
            {
                // A name the service reports as existing stops here with a message, leaving the
                // window open and Agent untouched.
                if (ServiceInterface.CheckAgentExists(txtAgentName.Text, Agent.ID))
                {
                    MessageBox.Show(LMC.Word["MG27", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                Agent.AgentName = txtAgentName.Text;
                Agent.AgentDescription = txtAgentDescription.Text;
                // The hash input joins a fixed prefix, the name and the current time text, so the
                // same name entered at different moments yields different hashes.
                Agent.AgentHash = ServiceInterface.CreateMD5Hash("TalveNix" + Agent.AgentName + DateTime.Now.ToString());
                // Replaces any settings list the caller may have put on Agent with an empty one.
                Agent.Settings = new System.Collections.Generic.List<CAgentSetting>();
                DialogResult = true;
                Close();
            }
            else
            {
                MessageBox.Show(LMC.Word["please_enter_the_agent_name", LMC.TranslateTypes.OnlyFirst], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void btnClntCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }
    }
}
