/*
 * Backs a MahApps Metro dialog for editing workflow parameters and their groups, with the window
 * serving as its own binding source. The constructor adds a placeholder group for parameters
 * without a group, then builds the window, hides the tab headers and binds the group list view.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Xml.XPath;


namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgEditParameters.xaml
    /// </summary>
    public partial class dlgEditParameters : MahApps.Metro.Controls.MetroWindow, INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name, and does nothing when no handler is attached.
        /// </summary>
        public void OnPropertyChanged(string Name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(Name));
            }
        }
        #endregion

        /// <summary>
        /// Assigning a new list raises a change notification, but adding to the existing
        /// List&lt;T&gt; does not, so bindings won't see such edits.
        /// </summary>
        public List<AdministrationService.WorkflowParameterGroup> ParamGroups
        {
            get
            {
                return this._ParamGroups;
            }
            set
            {
                this._ParamGroups = value;
                OnPropertyChanged("ParamGroups");
            }
        }

        private List<AdministrationService.WorkflowParameter_DTO> wf_parameters = new List<AdministrationService.WorkflowParameter_DTO>();

        /// <summary>
        /// ID -1 marks that no real parameter is selected yet.
        /// </summary>
        private AdministrationService.WorkflowParameter_DTO selectedParameter = new AdministrationService.WorkflowParameter_DTO { ID = -1 };
        private AdministrationService.WorkflowParameterGroup selectedParameterGroup = new AdministrationService.WorkflowParameterGroup();
        private List<int> deletedTestValues = new List<int>();
        private bool bHandleParamIndexChange = true;
        private bool bHandleParamGroupIndexChange = true;
        private AdministrationService.Permission role = new AdministrationService.Permission();

        private string CustomParametersGUI = "";
        private int CustomGUIWIdth = 80;

        private List<AdministrationService.WorkflowParameterGroup> _ParamGroups = new List<AdministrationService.WorkflowParameterGroup>(); 
        private bool startup = true;
       
        // Index of selected item (-1 if nothing is selected)
        int iCBEditIndex = -1; 

        protected string VMP_sUrl = "";
        protected string VMP_sUser = "";
        protected string VMP_sPass = "";
        protected string VMwareHP_sUrl = "";
        protected string VMwareHP_sUser = "";
        protected string VMwareHP_sPass = "";

        private ObservableCollection<KeyValuePair<string, string>> lbxItems = new ObservableCollection<KeyValuePair<string, string>>();

        
        #region Constructor(s)

        public dlgEditParameters(int timestampId)
        {
            this.timestampID = timestampId;
            // Placeholder group with ID -1 for parameters without a group; it is added before the
            // list view is bound, so it shows as the first entry.
            this.ParamGroups.Add(new AdministrationService.WorkflowParameterGroup { ID = -1, Name = "Unassigned Parameters" });

            InitializeComponent();
            Style hide = new Style();
            // Used as the TabItem container style, this collapses every tab header, hiding the tab
            // strip while the selected tab's content stays visible.
            hide.Setters.Add(new Setter(UIElement.VisibilityProperty, Visibility.Collapsed));
            tabCtrlConfig.ItemContainerStyle = hide;
            lv_ParamsGrp.ItemsSource = this.ParamGroups;
            // XAML bindings resolve against this window's own properties, such as ParamGroups.
            this.DataContext = this;
        }
        #endregion

    }
}
