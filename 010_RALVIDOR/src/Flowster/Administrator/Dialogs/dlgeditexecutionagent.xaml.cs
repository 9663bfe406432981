/*
 * Edits an existing execution agent endpoint in a dialog. The constructor loads the logged-in
 * user's runtime groups (sorted by name) and all runtime types, fills the fields from the given
 * endpoint and preselects its group and type by ID. Changing the group narrows the type list, and
 * changing the type rewrites the endpoint URL to fit that type. On OK the input is validated and
 * checked for a duplicate endpoint in the same group. It is then written onto the passed object in
 * place and sent to the service, and the dialog closes with DialogResult true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MahApps.Metro.Controls;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Text.RegularExpressions;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgEditExecutionAgent.xaml
    /// </summary>
    public partial class dlgEditExecutionAgent : MetroWindow
    {
        /// <summary>
        /// Full type list from the service; the group handler filters from this list into the combo
        /// box without replacing it, so switching groups back and forth can restore every type.
        /// </summary>
        List<Runtime_Type_DTO> types;
        List<Runtime_Group_DTO> groups;

        /// <summary>
        /// Endpoint being edited; OK writes the new values straight onto this object, so the caller
        /// sees the changes on the same instance it passed in.
        /// </summary>
        ExecutionAgentEndpoint currentExAgent;

        public dlgEditExecutionAgent(ExecutionAgentEndpoint currentExAgent)
        {
            this.currentExAgent = currentExAgent;

            groups = ServiceInterface.GetRuntimeGroupsForUser(GlobalData.Instance.loggedinUser).OrderBy(x => x.GroupName).ToList();
            types = ServiceInterface.GetRuntimeTypesClass();

            // The combo boxes and text fields exist only after InitializeComponent, so every
            // control assignment must come after this call.
            InitializeComponent();

            this.cmbRuntimeGroup.ItemsSource = this.groups;
            this.cmbRuntimeType.ItemsSource = this.types;

            txtEndpointName.Text = currentExAgent.Endpoint;
            txtUsername.Text = currentExAgent.Username;
            txtDomain.Text = currentExAgent.Domain;
            pwbPassword.Password = currentExAgent.Password;

            // FirstOrDefault leaves the selection empty when the endpoint's group or type is not
            // in the loaded lists; OK then refuses to save until one is picked.
            this.cmbRuntimeGroup.SelectedItem = this.groups.FirstOrDefault(x => x.ID == currentExAgent.Selected_Runtime_Group.ID);
            this.cmbRuntimeType.SelectedItem = this.types.FirstOrDefault(x => x.ID == currentExAgent.Selected_Runtime_Type.ID);

            TranslateEditExecAgent();
        }

        void TranslateEditExecAgent()
        {
            this.Title = LMC.Word["edit_execution_agent", LMC.TranslateTypes.UpperFirstLetters];
            this.lblGroup.Content = LMC.Word["group", LMC.TranslateTypes.UpperFirstLetters];
            this.lblType.Content = LMC.Word["type", LMC.TranslateTypes.UpperFirstLetters];
            this.btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
            this.lblDomain.Content = LMC.Word["domain", LMC.TranslateTypes.UpperFirstLetters] + " (*" + LMC.Word["optional", LMC.TranslateTypes.UpperFirstLetters] + ")";
            this.lblUsername.Content = LMC.Word["username", LMC.TranslateTypes.UpperFirstLetters] + " (*" + LMC.Word["optional", LMC.TranslateTypes.UpperFirstLetters] + ")";
            this.lblPassword.Content = LMC.Word["password", LMC.TranslateTypes.UpperFirstLetters] + " (*" + LMC.Word["optional", LMC.TranslateTypes.UpperFirstLetters] + ")";
        }

        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            if (txtEndpointName.Text == "")
            {
                MessageBox.Show(LMC.Word["endpoint_cannot_be_empty", LMC.TranslateTypes.OnlyFirst]);
                return;
            }

            if (this.cmbRuntimeGroup.SelectedValue == null)
            {
                MessageBox.Show(LMC.Word["group_cannot_be_empty", LMC.TranslateTypes.UpperFirstLetters]);
                return;
            }

            if (this.cmbRuntimeType.SelectedValue == null)
            {
                MessageBox.Show(LMC.Word["type_cannot_be_empty", LMC.TranslateTypes.UpperFirstLetters]);
                return;
            }

            Int32 selectedRuntimeGroupID = (this.cmbRuntimeGroup.SelectedValue == null) ? 1 : Convert.ToInt32(this.cmbRuntimeGroup.SelectedValue);

            // The duplicate check runs only when the endpoint text was changed, so saving with the
            // same endpoint never conflicts with its own record; a conflict needs both the same
            // endpoint text and the same group ID.
            if ((txtEndpointName.Text != currentExAgent.Endpoint) && ServiceInterface.GetEndpointsData().Any(x => (x.Endpoint == txtEndpointName.Text) && (x.Selected_Runtime_Group.ID == selectedRuntimeGroupID)))
            {
                MessageBox.Show(LMC.Word["MG50", LMC.TranslateTypes.UpperFirstLetters], "Warning");
                return;
            }


            currentExAgent.Endpoint = this.txtEndpointName.Text;
            currentExAgent.Selected_Runtime_Group.ID = selectedRuntimeGroupID;
            currentExAgent.Selected_Runtime_Type.ID = (this.cmbRuntimeType.SelectedValue == null) ? 1 : Convert.ToInt32(this.cmbRuntimeType.SelectedValue);
            currentExAgent.Username = this.txtUsername.Text;
            // The score is reset to 0, and only type 3, which this code treats as a Linux
            // endpoint, gets a measured score; a score of 0 or less shows an error, but the save
            // still goes ahead with 0.
            currentExAgent.LastScore = 0;
            if (currentExAgent.Selected_Runtime_Type.ID == 3)
            {
                int score = (int)ServiceInterfaceController.GetLinuxPerformanceScore(this.txtEndpointName.Text);
                if (score > 0)
                    currentExAgent.LastScore = score;
                else
                    MessageBox.Show((string)new Translate(@"Cannot connect to the specified linux endpoint"), LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
            }

            // An empty password is stored as an empty string rather than null.
            currentExAgent.Password = (string.IsNullOrEmpty(pwbPassword.Password)) ? "" : pwbPassword.Password;
            currentExAgent.Domain = this.txtDomain.Text;

            ServiceInterface.EditExecutionAgent(currentExAgent);

            // DialogResult lets a ShowDialog caller tell a saved edit (true) from a cancel
            // (false).
            this.DialogResult = true;
            this.Close();

        }

        private void btnClntCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();

        }

        private void cmbRuntimeType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string host = "";
            var hostMatcher = new Regex(@"http://(?<host>(([0-9]{1,3}.){3}([0-9]{1,3}))|(\w)*):\b");
            foreach (Match m in hostMatcher.Matches(txtEndpointName.Text))
            {
                try
                {
                    host = m.Groups["host"].Value;
                    break;
                }
                catch { }
            }
            int port = 8400;
            int linuxPort = 8080;
            if (!string.IsNullOrWhiteSpace(host))
            {
                Uri uri = new Uri(txtEndpointName.Text);
                if (this.cmbRuntimeType.SelectedValue != null && Convert.ToInt32(this.cmbRuntimeType.SelectedValue) == 3)
                {
                    linuxPort = uri.Port;
                    txtEndpointName.Text = "http://" + host + ":" + linuxPort;
                }
                else
                {
                    port = uri.Port;
                    txtEndpointName.Text = "http://" + host + ":" + port + "/ExecutionAgent.svc";
                }
            }
            else
            {
                // With no host found, as with an empty field, a placeholder URL with the default
                // port and path for the selected type is written instead.
                if (this.cmbRuntimeType.SelectedValue != null && Convert.ToInt32(this.cmbRuntimeType.SelectedValue) == 3)
                {
                    txtEndpointName.Text = "http://0.0.0.0:8080";
                }
                else
                {
                    txtEndpointName.Text = "http://0.0.0.0:8400/ExecutionAgent.svc";
                }
            }
        }

        private void cmbRuntimeGroup_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Groups whose Type flag is true offer only type 3; any other group offers every type
            // except 3. If no loaded group matches the ID, the type list is left as it was.
            Int32 selectedRuntimeGroupID = (this.cmbRuntimeGroup.SelectedValue == null) ? 1 : Convert.ToInt32(this.cmbRuntimeGroup.SelectedValue);

            Runtime_Group_DTO selectedGroup = this.groups.FirstOrDefault(x => x.ID == selectedRuntimeGroupID);

            if (selectedGroup != null)
            {
                this.cmbRuntimeType.Visibility = Visibility.Visible;
                if (selectedGroup.Type != null && selectedGroup.Type == true)
                {
                    this.cmbRuntimeType.ItemsSource = this.types.Where(x => x.ID == 3);
                }
                else
                {
                    this.cmbRuntimeType.ItemsSource = this.types.Where(x => x.ID != 3);
                }


                // Picks the first offered type, replacing any earlier type selection.
                this.cmbRuntimeType.SelectedIndex = 0;

            }
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The theme is applied on Loaded, once the window and its controls exist.
            AdministratorThemeManager.ApplyTheme(this);
        }
    }
}
