/*
 * Lets an administrator manage the agents of one client and each agent's named settings. The
 * Client dependency property supplies the data, and the control is its own DataContext, so XAML
 * binds to Client directly. Remove handlers change the local collections only after the
 * ServiceInterface call returns true. Add handlers call the service and then refresh the list
 * views. Edits are guarded by snapshots: _oldAgentName is taken when the agent name box gains
 * focus, and originalSetting when a setting is selected or saved, so failed checks can restore
 * earlier text.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.Dialogs;

namespace RALVIDOR.Flowster.Administrator.UserControls
{
    /// <summary>
    /// Interaktionslogik für ctrl_ServiceAgents.xaml
    /// </summary>
    public partial class ctrl_ServiceAgents : UserControl
    {

        /// <summary>
        /// Registered with no default value, so Client is null until the host sets it. The add and
        /// remove agent handlers read Client.ID or Client.Agents and need it set.
        /// </summary>
        public static readonly DependencyProperty
            ClientProperty = DependencyProperty.Register(
                "Client",
                typeof(CClient),
                typeof(ctrl_ServiceAgents));
        public CClient Client
        {
 
            get
            {
                return (CClient)GetValue(ClientProperty);
            }
            set
            {
                this.SetValue(ClientProperty, value);

            }
        }

        /// <summary>
        /// Agent name captured when the name box gains focus; btnSave_Click writes it back when
        /// validation fails. It stays null if the box was never focused.
        /// </summary>
        private string _oldAgentName;
        public ctrl_ServiceAgents()
        {
            // Setting DataContext to the control itself lets the XAML bind to Client. It is set
            // before InitializeComponent builds the bindings.
            this.DataContext = this;
            InitializeComponent();

            #region MetroTranslation
            // Captions come from LMC by key, with first letters upper-cased.
            lblServiceAgentsList.Content    = LMC.Word["service_agents_list", Classes.LMC.TranslateTypes.UpperFirstLetters];
            btnAddAgentTXT.Text             = LMC.Word["add_agent", Classes.LMC.TranslateTypes.UpperFirstLetters];
            btnRemoveAgentTXT.Text          = LMC.Word["remove_agent", Classes.LMC.TranslateTypes.UpperFirstLetters];
            #endregion MetroTranslation
        }

        private void btnAddAgent_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new dlgAgent();

            if (dlg.ShowDialog() == true)
            {
                // The ID returned by the service is stored on the dialog's agent before it enters
                // Client.Agents, so later updates and deletes carry that ID.
                dlg.Agent.ID = Classes.ServiceInterface.AddAgent(dlg.Agent, Client.ID);
                Client.Agents.Add(dlg.Agent);
                // Items.Refresh re-reads the bound items so the added agent appears.
                this.ui_LviewAgents.Items.Refresh();
            }
        }

        private void btnRemoveAgent_Click(object sender, RoutedEventArgs e)
        {
            // The exact-type test (GetType ==) accepts only CAgent itself, not subclasses.
            // Anything else, including no selection, shows MG299.
            if ((ui_LviewAgents.SelectedItem != null) && (ui_LviewAgents.SelectedItem.GetType() == typeof(CAgent)))
            {
                if (MessageBox.Show(Classes.LMC.Word["MG298", Classes.LMC.TranslateTypes.UpperFirstLetters], Classes.LMC.Word["confirmation", Classes.LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    // The local list changes only when the service delete returns true, so a
                    // failed delete leaves the agent listed.
                    if (Classes.ServiceInterface.DeleteAgent((CAgent)ui_LviewAgents.SelectedItem, Client.ID))
                    {
                        Client.Agents.Remove((CAgent)ui_LviewAgents.SelectedItem);
                        this.ui_LviewAgents.Items.Refresh();
                    }
                }
            }
            else
            {
                MessageBox.Show(Classes.LMC.Word["MG299", Classes.LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void btnAddSetting_Click(object sender, RoutedEventArgs e)
        {
            if ((ui_LviewAgents.SelectedItem != null) && (ui_LviewAgents.SelectedItem.GetType() == typeof(CAgent)))
            {
                #region Create Dialog
                // Without a CAgent selection the handler does nothing. The dialog receives the
                // selected agent, and its setting is sent to the service on OK.
                var dlg = new dlgAgentSetting((CAgent)ui_LviewAgents.SelectedItem);
                #endregion Create Dialog  
                #region Modal-ShowDialog
                if (dlg.ShowDialog() == true)
                {
                    ServiceInterface.AddAgentSetting(dlg.setting);
                    this.uiLviewSettings.Items.Refresh();
                }
                #endregion Modal-ShowDialog   
            }
        }


        private void btnRemoveSetting_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the other handlers, this one casts the agent selection without a type check,
            // so the agents list must hold only CAgent items.
            if (ui_LviewAgents.SelectedItem == null)
                return;

            CAgent selAgent = (CAgent)ui_LviewAgents.SelectedItem;
            if ((uiLviewSettings.SelectedItem != null) && (uiLviewSettings.SelectedItem.GetType() == typeof(CAgentSetting)))
            {
                CAgentSetting AgentSetting = (CAgentSetting)uiLviewSettings.SelectedItem;

                if (MessageBox.Show(Classes.LMC.Word["MG300", Classes.LMC.TranslateTypes.UpperFirstLetters], Classes.LMC.Word["confirmation", Classes.LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    if (ServiceInterface.DeleteAgentSetting(AgentSetting))
                    {
                        // Removed from the selected agent's Settings only after the service
                        // confirms the delete.
                        selAgent.Settings.Remove(AgentSetting);
                        this.uiLviewSettings.Items.Refresh();
                    }
                }
            }
            else
            {
                MessageBox.Show(Classes.LMC.Word["MG301", Classes.LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (ui_LviewAgents.SelectedItem == null)
                return;

            CAgent selAgent = (CAgent)ui_LviewAgents.SelectedItem;

            // An empty name is rejected, and the name captured on focus is put back.
            if (string.IsNullOrEmpty(selAgent.AgentName))
            {
                MessageBox.Show(Classes.LMC.Word["MG302", Classes.LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);

                selAgent.AgentName = _oldAgentName;
                return;
            }

            #region checkDuplicateName
            // Both service checks must hold for a rejection: the name must map to an ID other than
            // this agent's, and CheckAgentExists must report it. When the name maps to this
            // agent's own ID, the first test fails and the save goes on.
            if ((ServiceInterface.GetAgentIdForName(selAgent.AgentName) != selAgent.ID) && (ServiceInterface.CheckAgentExists(selAgent.AgentName, selAgent.ID)))
            {
                MessageBox.Show(Classes.LMC.Word["MG303", Classes.LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);

                selAgent.AgentName = _oldAgentName;
                return;
            }
            #endregion checkDuplicateName

            if ((ui_LviewAgents.SelectedItem != null) && (ui_LviewAgents.SelectedItem.GetType() == typeof(CAgent)))
            {
                // Shows MG304 or MG305 depending on the service result. The local agent keeps its
                // edited name either way.
                if (ServiceInterface.UpdatAgent((CAgent)ui_LviewAgents.SelectedItem))
                {
                    MessageBox.Show(Classes.LMC.Word["MG304", Classes.LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(Classes.LMC.Word["MG305", Classes.LMC.TranslateTypes.UpperFirstLetters], Classes.LMC.Word["error", Classes.LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        private void btnSaveSetting_Click(object sender, RoutedEventArgs e)
        {
            //check if Key is empty
            if (uiTbxSettingName.Text == "")
            {
                MessageBox.Show(Classes.LMC.Word["MG306", Classes.LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            //check if settingname exist
            if ((CheckSettingNameExist( (CAgentSetting) uiLviewSettings.SelectedItem)) || (((CAgentSetting)uiLviewSettings.SelectedItem).AgentSettingName != uiTbxSettingName.Text))
            {
                // Reached when another listed setting has the same name as the selected one, or
                // when the name box differs from the selected item's current name. Either way, the
                // box and the item's name and value are reset from originalSetting and nothing is
                // saved. A setting must be selected, since both tests read it.
                MessageBox.Show(Classes.LMC.Word["MG307", Classes.LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                //restore the original Key and Value
                uiTbxSettingName.Text = originalSetting.AgentSettingName;
                ((CAgentSetting)uiLviewSettings.SelectedItem).AgentSettingName = originalSetting.AgentSettingName;
                ((CAgentSetting)uiLviewSettings.SelectedItem).AgentSettingValue = originalSetting.AgentSettingValue;
                return;
            }
            //check if Value is empty
            if (uiTbxSettingValue.Text == "")
            {
                MessageBox.Show(Classes.LMC.Word["MG308", Classes.LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // The text box values are copied into the selected item before the service call, so
            // the item keeps them even when the update fails.
            if ((uiLviewSettings.SelectedItem != null) && (uiLviewSettings.SelectedItem.GetType() == typeof(CAgentSetting)))
            {
                //now save the setting
                ((CAgentSetting)uiLviewSettings.SelectedItem).AgentSettingName = uiTbxSettingName.Text;
                ((CAgentSetting)uiLviewSettings.SelectedItem).AgentSettingValue = uiTbxSettingValue.Text;
                ((CAgentSetting)uiLviewSettings.SelectedItem).AgentSettingDescription = uiTbxSettingDescription.Text;
                // The name held before editing is passed along with the updated item.
                if (ServiceInterface.UpdateAgentSetting((CAgentSetting)uiLviewSettings.SelectedItem, originalSetting.AgentSettingName))
                {
                    MessageBox.Show(Classes.LMC.Word["MG304", Classes.LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                    // After a successful update the snapshot is refreshed, so the next save or
                    // restore works against the newly saved name and value.
                    saveAgentSetting((CAgentSetting)uiLviewSettings.SelectedItem);
                }
                else
                {
                    MessageBox.Show(Classes.LMC.Word["MG305", Classes.LMC.TranslateTypes.UpperFirstLetters], Classes.LMC.Word["error", Classes.LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }


        private void tbx_agentName_Focus(object sender, RoutedEventArgs e)
        {
            // sender must be a TextBox, since it is cast directly.
            TextBox tbx = (TextBox)sender;
            //save old data
            _oldAgentName = tbx.Text;
        }

        #region Help Functions for Setting
        /// <summary>
        /// ItemsSource must be a List&lt;CAgentSetting&gt;, or the cast throws. Names are compared
        /// with string.Equals, so the match is case-sensitive: "Port" and "port" count as
        /// different. The selected item itself is skipped through Equals.
        /// </summary>
        private bool CheckSettingNameExist(CAgentSetting selectedSetting)
        {
            //check whether there is another setting with the same name
            return ((System.Collections.Generic.List<CAgentSetting>)this.uiLviewSettings.ItemsSource).Any(setting => (!setting.Equals(selectedSetting) && (setting.AgentSettingName.Equals(selectedSetting.AgentSettingName))));
        }

        /// <summary>
        /// We can save the selectionitem before we have change on it
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ui_listViewSetting_selectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Takes a snapshot before any edit to the newly selected setting. On deselection the
            // item is null and the earlier snapshot is kept.
            CAgentSetting toSave = (CAgentSetting)this.uiLviewSettings.SelectedItem;
            saveAgentSetting(toSave);
        }

        private void saveAgentSetting(CAgentSetting t)
        {
            if (t == null) return;
            // A new object is created so later edits to the selected item leave the snapshot
            // unchanged. Only name and value are copied, not the description.
            originalSetting = new CAgentSetting();
            originalSetting.AgentSettingName = t.AgentSettingName;
            originalSetting.AgentSettingValue = t.AgentSettingValue;
        }

        /// <summary>
        /// Snapshot used by btnSaveSetting_Click for restoring and as the original name. It is null
        /// until a setting is first selected.
        /// </summary>
        CAgentSetting originalSetting;

        #endregion Help Functions for Setting
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Applies the administrator theme once the control has loaded.
            AdministratorThemeManager.ApplyTheme(this);
        }
    }
}
