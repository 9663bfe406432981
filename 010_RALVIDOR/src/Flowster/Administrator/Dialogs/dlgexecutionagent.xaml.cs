/*
 * Adds a new execution agent endpoint through a dialog. The constructor only keeps an optional
 * group ID. The Loaded handler fetches the user's runtime groups and all runtime types, fills the
 * combo boxes and preselects that group. Group and type changes filter the type list and reset the
 * endpoint URL to the type's default port and path. On OK the input is validated, rejected if the
 * same endpoint already exists in the chosen group, and otherwise saved as a new binding with an
 * encrypted password, and type 3 agents with a positive score are also registered separately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MahApps.Metro.Controls;
using System.Text.RegularExpressions;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgExecutionAgent.xaml
    /// </summary>
    public partial class dlgExecutionAgent : MetroWindow
    {
        List<Runtime_Type_DTO> types;
        List<Runtime_Group_DTO> groups;

        /// <summary>
        /// Group to preselect once the window loads; null leaves the group combo box empty.
        /// </summary>
        Int32? selectedGrp;

        public dlgExecutionAgent(Int32? selectedGrp)
        {
            if (selectedGrp.HasValue)
                this.selectedGrp = selectedGrp;

            InitializeComponent();
        }

        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            if (txtEndpointName.Text == "")
            {
                MessageBox.Show(LMC.Word["MG88", LMC.TranslateTypes.UpperFirstLetters]);
                return;
            }

            if (this.cmbRuntimeGroup.SelectedValue == null)
            {
                MessageBox.Show(LMC.Word["MG90", LMC.TranslateTypes.UpperFirstLetters]);
                return;
            }

            if (this.cmbRuntimeType.SelectedValue == null)
            {
                MessageBox.Show(LMC.Word["MG91", LMC.TranslateTypes.UpperFirstLetters]);
                return;
            }

            Int32 selectedRuntimeGroupID = (this.cmbRuntimeGroup.SelectedValue == null) ? 1 : Convert.ToInt32(this.cmbRuntimeGroup.SelectedValue);

            // This duplicate check runs on every add: any existing endpoint with identical text in
            // the chosen group blocks it.
            if (ServiceInterface.GetEndpointsData().Any(x => (x.Endpoint == txtEndpointName.Text) && (x.Selected_Runtime_Group.ID == selectedRuntimeGroupID)))

            {
                MessageBox.Show(LMC.Word["MG92", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]);
                return;
            }

            Runtime_Binding_DTO newExAgent = new Runtime_Binding_DTO();
            newExAgent.Endpoint = this.txtEndpointName.Text;
            newExAgent.ID_Runtime_Group = selectedRuntimeGroupID;
            newExAgent.ID_Runtime_Type = (this.cmbRuntimeType.SelectedValue == null) ? 1 : Convert.ToInt32(this.cmbRuntimeType.SelectedValue);
            newExAgent.UserName = this.txtUsername.Text;
            newExAgent.LastScore = 0;
            // For type 3 the score is fetched first. A positive score also registers the agent by
            // host name and full URL, while 0 or less only shows an error, and the endpoint is
            // still added with that score.
            if (newExAgent.ID_Runtime_Type == 3)
            {
                newExAgent.LastScore = (double)ServiceInterfaceController.GetLinuxPerformanceScore(this.txtEndpointName.Text);
                if (newExAgent.LastScore > 0)
                {
                    ServiceInterface.AddLinuxAGent(new Uri(this.txtEndpointName.Text).Host, this.txtEndpointName.Text);
                }
                else
                {
                    MessageBox.Show((string)new Translate(@"Cannot connect to the specified linux agent"), LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            // A non-empty password is stored TripleDES-encrypted with a key string fetched from
            // the service; an empty one is stored as an empty string.
            if (!string.IsNullOrEmpty(this.pwbPassword.Password))
                newExAgent.Password = Encrypt.TripleDES(this.pwbPassword.Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
            else
                newExAgent.Password = "";

            newExAgent.Domain = this.txtDomain.Text;

            // The new binding is saved only after all checks pass; DialogResult true then tells
            // the caller an endpoint was added.
            ServiceInterface.AddNewEndpoint(newExAgent);

            this.DialogResult = true;
            this.Close();
        }

        private void btnClntCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);

            // Data is loaded here instead of in the constructor, so the combo boxes are filled
            // once the window has loaded.
            groups = ServiceInterface.GetRuntimeGroupsForUser(GlobalData.Instance.loggedinUser).OrderBy(x => x.GroupName).ToList();
            types = ServiceInterface.GetRuntimeTypesClass();

            this.cmbRuntimeGroup.ItemsSource = this.groups;
            this.cmbRuntimeType.ItemsSource = this.types;

            if (selectedGrp != null)
            {
                // First throws if the requested group ID is not among the user's groups, unlike
                // the FirstOrDefault lookups elsewhere.
                this.cmbRuntimeGroup.SelectedItem = this.groups.First(x => x.ID == selectedGrp.Value);
            }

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

            if (!string.IsNullOrWhiteSpace(host))
            {
                if (this.cmbRuntimeType.SelectedValue != null && Convert.ToInt32(this.cmbRuntimeType.SelectedValue) == 3)
                {
                    txtEndpointName.Text = "http://" + host + ":8080";
                }
                else
                {
                    txtEndpointName.Text = "http://" + host + ":8400/ExecutionAgent.svc";
                }
            }
            else
            {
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
            // A group with Type true offers only type 3 and any other group every type but 3; the
            // first offered type is then selected, and an unknown group ID leaves the list
            // unchanged.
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


                this.cmbRuntimeType.SelectedIndex = 0;

            }
        }
    }
}
