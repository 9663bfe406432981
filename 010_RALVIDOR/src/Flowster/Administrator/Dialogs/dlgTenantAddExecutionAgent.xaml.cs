/*
 * Maps one execution agent that no tenant has yet onto a given tenant. On load it applies the
 * theme, translates the texts and lists the agents the service reports as unassigned. OK adds the
 * selected agent both to the tenant object's MappedAgents and, through the service, to the stored
 * mapping. With nothing selected, OK does neither and still closes with DialogResult true.
 */
using System;
using MahApps.Metro.Controls;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgTenantAddExecutionAgent.xaml
    /// </summary>
    public partial class dlgTenantAddExecutionAgent
    {

        /// <summary>
        /// The tenant the agent is mapped to; the parameterless constructor leaves it null.
        /// </summary>
        public CTenant selectedTenant;

        public dlgTenantAddExecutionAgent()
        {
            InitializeComponent();
        }

        public dlgTenantAddExecutionAgent(CTenant tenant) 
        {
            selectedTenant = tenant;
            InitializeComponent();
        }

        public void TranslateDialog()
        {
            Title = LMC.Phrase["Add Agent"];
            columnName.Header = LMC.Phrase["Name"];
            columnEndpoint.Header = LMC.Phrase["Endpoint"];
            columnType.Header = LMC.Phrase["Type"];
            btnOk.Text = LMC.Phrase["OK"];
            btnCancelTXT.Text = LMC.Phrase["Cancel"];
        }


        private void btnClntOK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (uiLviewAgents.SelectedItem != null)
            {
            var myAgent = uiLviewAgents.SelectedItem as Agents_DTO;
                // The in-memory list is updated alongside the service call so the caller's tenant
                // object shows the new agent without reloading.
                selectedTenant.MappedAgents.Add(myAgent);
                ServiceInterface.AddAgentTenantMapping(myAgent, selectedTenant.ID);

            }

            // True even when no agent was selected, so the result alone does not say whether a
            // mapping was made.
            this.DialogResult = true;
            this.Close();
        }

        private void btnClntCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void MetroWindow_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            TranslateDialog();
            var agents = ServiceInterface.GetUnassignedAgents();
            uiLviewAgents.ItemsSource = agents;

        }

        
    }
}
