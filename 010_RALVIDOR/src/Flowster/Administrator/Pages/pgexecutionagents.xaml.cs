/*
 * A WPF page for administering execution agents. It lists the runtime groups the logged-in user
 * can see and, for the selected group, the agent endpoints assigned to it. Group and endpoint
 * lists are loaded through ServiceInterface and exposed as properties that raise PropertyChanged,
 * so the grids follow each replacement. Button handlers open add/edit dialogs or call removal
 * services, then call InitilializeData to reload everything. The _alreadyLoaded flag lets a caller
 * that has just loaded the data make the next Page_Loaded skip its own reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Web.Administration;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.Dialogs;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using System.ComponentModel;
using System.ServiceModel;
namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgExecutionAgents.xaml
    /// </summary>
    public partial class pgExecutionAgents : Page, INotifyPropertyChanged
    {
        /// <summary>
        /// When true, the next Page_Loaded resets it to false and returns without reloading;
        /// InitilializeData sets it from its argument, which defaults to false.
        /// </summary>
        public bool _alreadyLoaded = false;
        private string loggedUser = GlobalData.Instance.loggedinUser;

        /// <summary>
        /// Backing list for Runtime_Groups, held sorted by GroupName. The setter replaces the whole
        /// list and raises PropertyChanged; items are never added in place.
        /// </summary>
        List<Runtime_Group_DTO> _Runtime_Groups = new List<Runtime_Group_DTO>();

        public List<Runtime_Group_DTO> Runtime_Groups
        {
            get{
                return _Runtime_Groups;
            }
            set
            {
                _Runtime_Groups = value;

                OnPropertyChanged("Runtime_Groups");
            }
        }

        /// <summary>
        /// Static, so every instance of this page shares the same type list, and each reload
        /// overwrites it for all of them.
        /// </summary>
        public static List<Runtime_Type_DTO> Runtime_Types { get; set; }

        /// <summary>
        /// Backing list for endpoints. It holds only the endpoints of the selected group, not every
        /// endpoint from the service.
        /// </summary>
        List<ExecutionAgentEndpoint> _endpoints = new List<ExecutionAgentEndpoint>();

        public List<ExecutionAgentEndpoint> endpoints
        {
            get { return _endpoints; }
            set
            {
                _endpoints = value;

                OnPropertyChanged("endpoints");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the event into a local before the null check. The constructor sets Runtime_Groups
        /// before any subscriber exists, so the null case is reached there.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Groups and types are fetched before InitializeComponent. DataContext is set only
        /// afterwards, so bindings first resolve against lists that are already filled.
        /// </summary>
        public pgExecutionAgents()
        {
            Runtime_Groups = (from x in ServiceInterface.GetRuntimeGroupsForUser(loggedUser) orderby x.GroupName select x).ToList();
            Runtime_Types = ServiceInterface.GetRuntimeTypesClass();

            InitializeComponent();

            DataContext = this;
            TranslateExecutionAgents();
        }

        /// <summary>
        /// Replaces the button captions and column headers with LMC.Word lookups, keyed by word,
        /// and capitalises them. It has to run after InitializeComponent, because the named
        /// controls are created there.
        /// </summary>
        private void TranslateExecutionAgents()
        {
            btn_AddExGroup.Content = LMC.Word["add", LMC.TranslateTypes.UpperFirstLetters];
            btn_EditExGroup.Content = LMC.Word["edit", LMC.TranslateTypes.UpperFirstLetters];
            btn_RemoveExGroup.Content = LMC.Word["remove", LMC.TranslateTypes.UpperFirstLetters];

            AddNewEndpoint.Content = LMC.Word["add_to_database", LMC.TranslateTypes.UpperFirstLetters];
            EditEndpoint.Content = LMC.Word["edit_endpoint", LMC.TranslateTypes.UpperFirstLetters];
            RemoveEndpoint.Content = LMC.Word["remove_endpoint", LMC.TranslateTypes.UpperFirstLetters];
            TooglePassword.Content = LMC.Word["toggle_password", LMC.TranslateTypes.UpperFirstLetters];
            btnRefresh.Content = LMC.Word["refresh", LMC.TranslateTypes.UpperFirstLetters];
        
            headerName.Header = LMC.Word["name", LMC.TranslateTypes.UpperFirstLetters];
            typeCol.Header = LMC.Word["type", LMC.TranslateTypes.UpperFirstLetters];
            headerEndpoint.Header = LMC.Word["endpoint", LMC.TranslateTypes.UpperFirstLetters];
            scoreCol.Header = LMC.Word["score", LMC.TranslateTypes.UpperFirstLetters];
            groupsCol.Header = LMC.Word["groups", LMC.TranslateTypes.UpperFirstLetters];
            typesCol.Header = LMC.Word["types", LMC.TranslateTypes.UpperFirstLetters];
            domainCol.Header = LMC.Word["domain", LMC.TranslateTypes.UpperFirstLetters];
            usernameCol.Header = LMC.Word["username", LMC.TranslateTypes.UpperFirstLetters];
            Password.Header = LMC.Word["password", LMC.TranslateTypes.UpperFirstLetters];
        
        }

      
        /// <summary>
        /// Reloads groups and types, then the endpoints of whichever group was selected before the
        /// reload. The endpoint list is emptied first, so with no group selected the endpoint grid
        /// is left empty.
        /// </summary>
        public void InitilializeData(bool alreadyLoaded = false)
        {
            endpoints = new List<ExecutionAgentEndpoint>();
            // The selected index and item are captured before Runtime_Groups is replaced. The
            // index is written back at the end, so the same row position stays selected. This
            // works by position, so if a group sorting before it was added or removed, that row
            // now holds a different group.
            int selectedIndex = dgrdRuntimeGroups.SelectedIndex;
            var selectedGRP = dgrdRuntimeGroups.SelectedItem;

            Runtime_Groups = (from x in ServiceInterface.GetRuntimeGroupsForUser(loggedUser) orderby x.GroupName select x).ToList();

            Runtime_Types = ServiceInterface.GetRuntimeTypesClass();  

            if (selectedGRP != null)
            {
                // The old selected object is used only for its ID, so filtering still works
                // against the freshly fetched endpoints.
                Runtime_Group_DTO selectedGrp = selectedGRP as Runtime_Group_DTO;

                if (selectedGrp != null)
                {
                    endpoints = (from ep in ServiceInterface.GetEndpointsData() where ep.Selected_Runtime_Group.ID == selectedGrp.ID select ep).ToList();

                    SetEndpointsRuntimeData();
                }
            }

            dgrdRuntimeGroups.SelectedIndex = selectedIndex;
            _alreadyLoaded = alreadyLoaded;
        }

        /// <summary>
        /// Gives each endpoint its own freshly fetched type and group lists, plus the index of its
        /// current group and type in them. If no ID matches, FindIndex yields -1.
        /// </summary>
        private void SetEndpointsRuntimeData()
        {
            foreach (ExecutionAgentEndpoint endpoint in endpoints)
            {
                endpoint.RuntimeTypes = ServiceInterface.GetRuntimeTypesClass();

                // The group list is sorted by GroupName, the same way Runtime_Groups is, so
                // selectedGroupIndex refers to that name order.
                endpoint.RuntimeGroups = (from x in ServiceInterface.GetRuntimeGroupsForUser(loggedUser) orderby x.GroupName select x).ToList();
                endpoint.selectedGroupIndex = endpoint.RuntimeGroups.FindIndex(x => x.ID == endpoint.Selected_Runtime_Group.ID);
                endpoint.selectedTypeIndex = endpoint.RuntimeTypes.FindIndex(x => x.ID == endpoint.Selected_Runtime_Type.ID);
            }
        }

        private void TooglePassword_Click(object sender, RoutedEventArgs e)
        {
            // Any state other than Hidden, including Collapsed, switches to Hidden.
            if (Password.Visibility == System.Windows.Visibility.Hidden)
                Password.Visibility = System.Windows.Visibility.Visible;
            else
                Password.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Before opening the add dialog, checks the license limit against all endpoints across
        /// every group. For example, with MaxExecutionAgents 5 and 5 endpoints present, it shows
        /// message MG157 and returns.
        /// </summary>
        private void AddNewEndpoint_Click(object sender, RoutedEventArgs e)
        {
            LicenseInfo licInfo = GlobalData.Instance.License;
            if (ServiceInterface.GetEndpointsData().Count() >= licInfo.MaxExecutionAgents)
            {
                MessageBox.Show(LMC.Word["MG157", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Stays null when no group row is selected; the dialog then receives null instead of a
            // group ID.
            int? selGrp = null;

            var selectedGRP = dgrdRuntimeGroups.SelectedItem;


            if (selectedGRP != null)
            {
                Runtime_Group_DTO selectedGrp = selectedGRP as Runtime_Group_DTO;

                if (selectedGrp != null)
                {
                    selGrp = selectedGrp.ID;
                }
            }
            
            Window dlg = new dlgExecutionAgent(selGrp);
            dlg.ShowDialog();
            if (dlg.DialogResult == true)
            {
                InitilializeData(false);
            }
        }

        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            InitilializeData();
        }

        /// <summary>
        /// Loads the endpoints of the newly selected group. When the selection becomes null, the
        /// previous endpoint list is left as it is.
        /// </summary>
        private void dgrdRuntimeGroups_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectedGRP = (sender as DataGrid).SelectedItem;

            if (selectedGRP != null)
            {
                Runtime_Group_DTO selectedGrp = selectedGRP as Runtime_Group_DTO;

                if (selectedGrp != null)
                {
                    endpoints = (from ep in ServiceInterface.GetEndpointsData() where ep.Selected_Runtime_Group.ID == selectedGrp.ID select ep).ToList();

                    SetEndpointsRuntimeData();
                }
            }

            // Marks the routed SelectionChanged event as handled so that ancestor handlers do not
            // receive it.
            e.Handled = true;
        }

        private void btn_AddExGroup_Click(object sender, RoutedEventArgs e)
        {
            Window dlg = new dlgAddExecutionGroup(loggedUser);
            dlg.ShowDialog();
            if (dlg.DialogResult == true)
            {
                InitilializeData();
            }
        }

        private void btn_EditExGroup_Click(object sender, RoutedEventArgs e)
        {
            var selectedGRP = dgrdRuntimeGroups.SelectedItem;

            if (selectedGRP != null)
            {
                Runtime_Group_DTO selectedGrp = selectedGRP as Runtime_Group_DTO;
                if (selectedGrp != null)
                {
                    // The second argument tells the dialog whether the group currently has any
                    // endpoints listed.
                    dlgEditExecutionGroup dlgEditGroup = new dlgEditExecutionGroup(selectedGrp.ID, endpoints.Any() );
                    dlgEditGroup.ShowDialog();

                    if (dlgEditGroup.DialogResult == true)
                    {
                        // When the dialog reports that the group's type changed, every endpoint
                        // shown for the group is removed through the service. Otherwise their
                        // per-endpoint lists are refreshed. Either way the full reload follows.
                        if (dlgEditGroup.typeChanged)
                        {
                            foreach (ExecutionAgentEndpoint endpoint in endpoints)
                            {
                                ServiceInterface.RemoveExecutionAgent(endpoint.ID);
                            }
                        }
                        else
                        {
                            SetEndpointsRuntimeData();

                        }
                        InitilializeData();
                    }
                }
            }
            else
            {
                MessageBox.Show(LMC.Word["MG158", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]);
            }
        }

        private void btn_RemoveExGroup_Click(object sender, RoutedEventArgs e)
        {
            var selectedGRP = dgrdRuntimeGroups.SelectedItem;

            if (selectedGRP != null)
            {
                Runtime_Group_DTO selectedGrp = selectedGRP as Runtime_Group_DTO;

                if (selectedGrp != null)
                {
                    // A group counts as in use when any workflow timestamp references it through
                    // IDRuntimeGroup, or through IDLinuxRuntimeGroup when the group has a non-null
                    // Type.
                    var WFsWithThisGroup = from ts in ServiceInterface.GetWorkflowTimestamps(false) where (selectedGrp.Type != null && ts.IDLinuxRuntimeGroup == selectedGrp.ID) || ts.IDRuntimeGroup == selectedGrp.ID select ts;

                    if (WFsWithThisGroup.Count() > 0)
                    {
                        // Lists each blocking workflow as its file name and timestamp, one per
                        // line, after message MG159, and aborts the removal.
                        MessageBox.Show(LMC.Word["MG159", LMC.TranslateTypes.UpperFirstLetters] + string.Join("\n", from x in WFsWithThisGroup select x.Filename + "  " + x.Timestamp), LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }

                    // Removal goes ahead only on an explicit Yes; closing the box or choosing No
                    // returns.
                    if (MessageBox.Show(LMC.Word["MG160", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Warning) != System.Windows.MessageBoxResult.Yes)
                        return;

                    ServiceInterface.RemoveExecutionGroup(selectedGrp.ID);
                    InitilializeData();
                    // After the reload, the first group row is selected, replacing the restored
                    // index.
                    dgrdRuntimeGroups.SelectedIndex = 0;
                }
            }

            else
            {
                MessageBox.Show(LMC.Word["MG161", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]);
            }
        }

        private void EditEndpoint_Click(object sender, RoutedEventArgs e)
        {
            var selectedEP = dgrdEndpoints.SelectedItem;

            if (selectedEP != null)
            {
                ExecutionAgentEndpoint selectedEndpoint = selectedEP as ExecutionAgentEndpoint;
                if (selectedEndpoint != null)
                {
                    // The dialog receives the endpoint object taken straight from the grid; the
                    // page reloads only when the dialog returns true.
                    Window dlg = new dlgEditExecutionAgent(selectedEndpoint);
                    dlg.ShowDialog();
                    if (dlg.DialogResult == true)
                    {
                        InitilializeData();
                    }
                }
            }
            else
            {
                MessageBox.Show(LMC.Word["MG162", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]);
            }
        }

        /// <summary>
        /// Removes every selected endpoint without asking for confirmation, and skips items that
        /// are not ExecutionAgentEndpoint.
        /// </summary>
        private void RemoveEndpoint_Click(object sender, RoutedEventArgs e)
        {
            var selectedEPs = dgrdEndpoints.SelectedItems;

            if (selectedEPs != null && selectedEPs.Count > 0)
            {
                foreach (var sel in selectedEPs)
                {
                    ExecutionAgentEndpoint selectedEndpoint = sel as ExecutionAgentEndpoint;
                    if (selectedEndpoint != null)
                    {
                        ServiceInterface.RemoveExecutionAgent(selectedEndpoint.ID);
                    }          
                }
                // The reload runs once, after the loop, so the endpoint list behind the selection
                // being iterated is not replaced while the loop is still running.
                InitilializeData();
            }
            else
            {
                MessageBox.Show(LMC.Word["MG162", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]);
            }
        }

        /// <summary>
        /// Applies the theme on every load, but the data reload may be skipped once, as described
        /// for _alreadyLoaded.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);

            if (_alreadyLoaded == true)
            {
                _alreadyLoaded = false;
                return;
            }
            
            InitilializeData();
        }
    }
}
