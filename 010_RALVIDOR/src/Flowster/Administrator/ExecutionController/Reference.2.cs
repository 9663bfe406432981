// The data contracts this reference shares with the Administration reference are built once, there.
using RALVIDOR.Flowster.Administrator.AdministrationService;

namespace RALVIDOR.Flowster.Administrator.ExecutionController {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Permission", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContra" +
        "cts")]
    [System.SerializableAttribute()]
    public class Permission : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AddClientField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AddNewGroupField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AddTenantField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AddTenantAgentField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AddTenantUserField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AdminSessionsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AppearanceField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CentralStorageSaveField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ChangeTenantInfoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CheckoutField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ClientAppsPageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CreateNewApprovalRoleField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DashboardField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DatabaseField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DeleteGroupField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DesignPoolField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DomainsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EnginesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ExecutionAgentsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ExecutionLogsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool GlobalVariablesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HighAvailabilityField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool InternationalizationField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool LicenseField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NewWorkflowField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NotificationsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PermissionsPageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool PlatformHealthField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RemoveClientField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RemoveTenantField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RemoveTenantAgentField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RemoveTenantUserField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RolesPageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RunningWorkflowsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ScheduledTasksField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ScriptsManagementField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SecurityField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SecurityGroupsPageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TimestampApprovalActiveField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool TimestampToggleActiveCountField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UploadNewWorkflowField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool WebServicesPageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool WorkflowPageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<int> ID_GroupField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AddClient {
            get {
                return this.AddClientField;
            }
            set {
                if ((this.AddClientField.Equals(value) != true)) {
                    this.AddClientField = value;
                    this.RaisePropertyChanged("AddClient");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AddNewGroup {
            get {
                return this.AddNewGroupField;
            }
            set {
                if ((this.AddNewGroupField.Equals(value) != true)) {
                    this.AddNewGroupField = value;
                    this.RaisePropertyChanged("AddNewGroup");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AddTenant {
            get {
                return this.AddTenantField;
            }
            set {
                if ((this.AddTenantField.Equals(value) != true)) {
                    this.AddTenantField = value;
                    this.RaisePropertyChanged("AddTenant");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AddTenantAgent {
            get {
                return this.AddTenantAgentField;
            }
            set {
                if ((this.AddTenantAgentField.Equals(value) != true)) {
                    this.AddTenantAgentField = value;
                    this.RaisePropertyChanged("AddTenantAgent");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AddTenantUser {
            get {
                return this.AddTenantUserField;
            }
            set {
                if ((this.AddTenantUserField.Equals(value) != true)) {
                    this.AddTenantUserField = value;
                    this.RaisePropertyChanged("AddTenantUser");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AdminSessions {
            get {
                return this.AdminSessionsField;
            }
            set {
                if ((this.AdminSessionsField.Equals(value) != true)) {
                    this.AdminSessionsField = value;
                    this.RaisePropertyChanged("AdminSessions");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Appearance {
            get {
                return this.AppearanceField;
            }
            set {
                if ((this.AppearanceField.Equals(value) != true)) {
                    this.AppearanceField = value;
                    this.RaisePropertyChanged("Appearance");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CentralStorageSave {
            get {
                return this.CentralStorageSaveField;
            }
            set {
                if ((this.CentralStorageSaveField.Equals(value) != true)) {
                    this.CentralStorageSaveField = value;
                    this.RaisePropertyChanged("CentralStorageSave");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ChangeTenantInfo {
            get {
                return this.ChangeTenantInfoField;
            }
            set {
                if ((this.ChangeTenantInfoField.Equals(value) != true)) {
                    this.ChangeTenantInfoField = value;
                    this.RaisePropertyChanged("ChangeTenantInfo");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Checkout {
            get {
                return this.CheckoutField;
            }
            set {
                if ((this.CheckoutField.Equals(value) != true)) {
                    this.CheckoutField = value;
                    this.RaisePropertyChanged("Checkout");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ClientAppsPage {
            get {
                return this.ClientAppsPageField;
            }
            set {
                if ((this.ClientAppsPageField.Equals(value) != true)) {
                    this.ClientAppsPageField = value;
                    this.RaisePropertyChanged("ClientAppsPage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CreateNewApprovalRole {
            get {
                return this.CreateNewApprovalRoleField;
            }
            set {
                if ((this.CreateNewApprovalRoleField.Equals(value) != true)) {
                    this.CreateNewApprovalRoleField = value;
                    this.RaisePropertyChanged("CreateNewApprovalRole");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Dashboard {
            get {
                return this.DashboardField;
            }
            set {
                if ((this.DashboardField.Equals(value) != true)) {
                    this.DashboardField = value;
                    this.RaisePropertyChanged("Dashboard");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Database {
            get {
                return this.DatabaseField;
            }
            set {
                if ((this.DatabaseField.Equals(value) != true)) {
                    this.DatabaseField = value;
                    this.RaisePropertyChanged("Database");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DeleteGroup {
            get {
                return this.DeleteGroupField;
            }
            set {
                if ((this.DeleteGroupField.Equals(value) != true)) {
                    this.DeleteGroupField = value;
                    this.RaisePropertyChanged("DeleteGroup");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DesignPool {
            get {
                return this.DesignPoolField;
            }
            set {
                if ((this.DesignPoolField.Equals(value) != true)) {
                    this.DesignPoolField = value;
                    this.RaisePropertyChanged("DesignPool");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Domains {
            get {
                return this.DomainsField;
            }
            set {
                if ((this.DomainsField.Equals(value) != true)) {
                    this.DomainsField = value;
                    this.RaisePropertyChanged("Domains");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Engines {
            get {
                return this.EnginesField;
            }
            set {
                if ((this.EnginesField.Equals(value) != true)) {
                    this.EnginesField = value;
                    this.RaisePropertyChanged("Engines");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ExecutionAgents {
            get {
                return this.ExecutionAgentsField;
            }
            set {
                if ((this.ExecutionAgentsField.Equals(value) != true)) {
                    this.ExecutionAgentsField = value;
                    this.RaisePropertyChanged("ExecutionAgents");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ExecutionLogs {
            get {
                return this.ExecutionLogsField;
            }
            set {
                if ((this.ExecutionLogsField.Equals(value) != true)) {
                    this.ExecutionLogsField = value;
                    this.RaisePropertyChanged("ExecutionLogs");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool GlobalVariables {
            get {
                return this.GlobalVariablesField;
            }
            set {
                if ((this.GlobalVariablesField.Equals(value) != true)) {
                    this.GlobalVariablesField = value;
                    this.RaisePropertyChanged("GlobalVariables");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HighAvailability {
            get {
                return this.HighAvailabilityField;
            }
            set {
                if ((this.HighAvailabilityField.Equals(value) != true)) {
                    this.HighAvailabilityField = value;
                    this.RaisePropertyChanged("HighAvailability");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Internationalization {
            get {
                return this.InternationalizationField;
            }
            set {
                if ((this.InternationalizationField.Equals(value) != true)) {
                    this.InternationalizationField = value;
                    this.RaisePropertyChanged("Internationalization");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool License {
            get {
                return this.LicenseField;
            }
            set {
                if ((this.LicenseField.Equals(value) != true)) {
                    this.LicenseField = value;
                    this.RaisePropertyChanged("License");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NewWorkflow {
            get {
                return this.NewWorkflowField;
            }
            set {
                if ((this.NewWorkflowField.Equals(value) != true)) {
                    this.NewWorkflowField = value;
                    this.RaisePropertyChanged("NewWorkflow");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Notifications {
            get {
                return this.NotificationsField;
            }
            set {
                if ((this.NotificationsField.Equals(value) != true)) {
                    this.NotificationsField = value;
                    this.RaisePropertyChanged("Notifications");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PermissionsPage {
            get {
                return this.PermissionsPageField;
            }
            set {
                if ((this.PermissionsPageField.Equals(value) != true)) {
                    this.PermissionsPageField = value;
                    this.RaisePropertyChanged("PermissionsPage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PlatformHealth {
            get {
                return this.PlatformHealthField;
            }
            set {
                if ((this.PlatformHealthField.Equals(value) != true)) {
                    this.PlatformHealthField = value;
                    this.RaisePropertyChanged("PlatformHealth");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RemoveClient {
            get {
                return this.RemoveClientField;
            }
            set {
                if ((this.RemoveClientField.Equals(value) != true)) {
                    this.RemoveClientField = value;
                    this.RaisePropertyChanged("RemoveClient");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RemoveTenant {
            get {
                return this.RemoveTenantField;
            }
            set {
                if ((this.RemoveTenantField.Equals(value) != true)) {
                    this.RemoveTenantField = value;
                    this.RaisePropertyChanged("RemoveTenant");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RemoveTenantAgent {
            get {
                return this.RemoveTenantAgentField;
            }
            set {
                if ((this.RemoveTenantAgentField.Equals(value) != true)) {
                    this.RemoveTenantAgentField = value;
                    this.RaisePropertyChanged("RemoveTenantAgent");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RemoveTenantUser {
            get {
                return this.RemoveTenantUserField;
            }
            set {
                if ((this.RemoveTenantUserField.Equals(value) != true)) {
                    this.RemoveTenantUserField = value;
                    this.RaisePropertyChanged("RemoveTenantUser");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RolesPage {
            get {
                return this.RolesPageField;
            }
            set {
                if ((this.RolesPageField.Equals(value) != true)) {
                    this.RolesPageField = value;
                    this.RaisePropertyChanged("RolesPage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RunningWorkflows {
            get {
                return this.RunningWorkflowsField;
            }
            set {
                if ((this.RunningWorkflowsField.Equals(value) != true)) {
                    this.RunningWorkflowsField = value;
                    this.RaisePropertyChanged("RunningWorkflows");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ScheduledTasks {
            get {
                return this.ScheduledTasksField;
            }
            set {
                if ((this.ScheduledTasksField.Equals(value) != true)) {
                    this.ScheduledTasksField = value;
                    this.RaisePropertyChanged("ScheduledTasks");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ScriptsManagement {
            get {
                return this.ScriptsManagementField;
            }
            set {
                if ((this.ScriptsManagementField.Equals(value) != true)) {
                    this.ScriptsManagementField = value;
                    this.RaisePropertyChanged("ScriptsManagement");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Security {
            get {
                return this.SecurityField;
            }
            set {
                if ((this.SecurityField.Equals(value) != true)) {
                    this.SecurityField = value;
                    this.RaisePropertyChanged("Security");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SecurityGroupsPage {
            get {
                return this.SecurityGroupsPageField;
            }
            set {
                if ((this.SecurityGroupsPageField.Equals(value) != true)) {
                    this.SecurityGroupsPageField = value;
                    this.RaisePropertyChanged("SecurityGroupsPage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TimestampApprovalActive {
            get {
                return this.TimestampApprovalActiveField;
            }
            set {
                if ((this.TimestampApprovalActiveField.Equals(value) != true)) {
                    this.TimestampApprovalActiveField = value;
                    this.RaisePropertyChanged("TimestampApprovalActive");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TimestampToggleActiveCount {
            get {
                return this.TimestampToggleActiveCountField;
            }
            set {
                if ((this.TimestampToggleActiveCountField.Equals(value) != true)) {
                    this.TimestampToggleActiveCountField = value;
                    this.RaisePropertyChanged("TimestampToggleActiveCount");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UploadNewWorkflow {
            get {
                return this.UploadNewWorkflowField;
            }
            set {
                if ((this.UploadNewWorkflowField.Equals(value) != true)) {
                    this.UploadNewWorkflowField = value;
                    this.RaisePropertyChanged("UploadNewWorkflow");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool WebServicesPage {
            get {
                return this.WebServicesPageField;
            }
            set {
                if ((this.WebServicesPageField.Equals(value) != true)) {
                    this.WebServicesPageField = value;
                    this.RaisePropertyChanged("WebServicesPage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool WorkflowPage {
            get {
                return this.WorkflowPageField;
            }
            set {
                if ((this.WorkflowPageField.Equals(value) != true)) {
                    this.WorkflowPageField = value;
                    this.RaisePropertyChanged("WorkflowPage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=43)]
        public int ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=44)]
        public System.Collections.Generic.List<int> ID_Group {
            get {
                return this.ID_GroupField;
            }
            set {
                if ((object.ReferenceEquals(this.ID_GroupField, value) != true)) {
                    this.ID_GroupField = value;
                    this.RaisePropertyChanged("ID_Group");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=45)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=46)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CAgent", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContra" +
        "cts", IsReference=true)]
    [System.SerializableAttribute()]
    public class CAgent : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AgentDescriptionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AgentHashField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AgentNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParentIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<CAgentSetting> SettingsField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AgentDescription {
            get {
                return this.AgentDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.AgentDescriptionField, value) != true)) {
                    this.AgentDescriptionField = value;
                    this.RaisePropertyChanged("AgentDescription");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AgentHash {
            get {
                return this.AgentHashField;
            }
            set {
                if ((object.ReferenceEquals(this.AgentHashField, value) != true)) {
                    this.AgentHashField = value;
                    this.RaisePropertyChanged("AgentHash");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AgentName {
            get {
                return this.AgentNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AgentNameField, value) != true)) {
                    this.AgentNameField = value;
                    this.RaisePropertyChanged("AgentName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParentID {
            get {
                return this.ParentIDField;
            }
            set {
                if ((this.ParentIDField.Equals(value) != true)) {
                    this.ParentIDField = value;
                    this.RaisePropertyChanged("ParentID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<CAgentSetting> Settings {
            get {
                return this.SettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.SettingsField, value) != true)) {
                    this.SettingsField = value;
                    this.RaisePropertyChanged("Settings");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CAgentSetting", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContra" +
        "cts", IsReference=true)]
    [System.SerializableAttribute()]
    public class CAgentSetting : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int AgentIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AgentSettingDescriptionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AgentSettingNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AgentSettingValueField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AgentID {
            get {
                return this.AgentIDField;
            }
            set {
                if ((this.AgentIDField.Equals(value) != true)) {
                    this.AgentIDField = value;
                    this.RaisePropertyChanged("AgentID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AgentSettingDescription {
            get {
                return this.AgentSettingDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.AgentSettingDescriptionField, value) != true)) {
                    this.AgentSettingDescriptionField = value;
                    this.RaisePropertyChanged("AgentSettingDescription");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AgentSettingName {
            get {
                return this.AgentSettingNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AgentSettingNameField, value) != true)) {
                    this.AgentSettingNameField = value;
                    this.RaisePropertyChanged("AgentSettingName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AgentSettingValue {
            get {
                return this.AgentSettingValueField;
            }
            set {
                if ((object.ReferenceEquals(this.AgentSettingValueField, value) != true)) {
                    this.AgentSettingValueField = value;
                    this.RaisePropertyChanged("AgentSettingValue");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
