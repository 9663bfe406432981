/*
 * Describes one named permission set: a list of group ids it applies to and a long row of boolean
 * flags, each granting access to one administration page or action. Only ID, Name and Description
 * raise PropertyChanged, through NotifyPropertyChanged; each flag setter just stores its value, so
 * a binding does not learn of flag changes made after it reads them. All flags default to false,
 * so a freshly constructed Permission grants nothing until flags are set. Under
 * DataContractSerializer ordering, the members without an Order (all the flags) are written first
 * in alphabetical order, followed by ID, ID_Group, Name and Description by their Order values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    #region Data contracts
    /// <summary>
    /// Per group user
    /// </summary>
    [DataContract(Name = "Permission")]
    public class Permission : INotifyPropertyChanged
    {
        /// <summary>
        /// Group ids
        /// </summary>
        [DataMember(Name = "ID_Group", Order = 2)]
        public List<int> ID_Group = new List<int>();
        /// <summary>
        /// Unique permission id
        /// </summary>
        [DataMember(Name = "ID", Order = 1)]
        public int ID
        {
            // ID is written first among the ordered members (Order 1), even though the ID_Group
            // field is declared above it.
            get { return m_iID; }
            // Notifies on every assignment, including one that repeats the current value.
            set { m_iID = value; NotifyPropertyChanged("ID"); }
        }
        /// <summary>
        /// Zero until assigned, and nothing here checks that ID is positive or unique; likewise
        /// ID_Group starts as an empty list and can hold the same group id more than once.
        /// </summary>
        protected int m_iID;
        /// <summary>
        /// Permission name
        /// </summary>
        [DataMember(Name = "Name", Order = 3)]
        public string Name
        {
            get { return m_sName; }
            // Like ID, this raises PropertyChanged, so edits to the name show up in bound lists.
            set { m_sName = value; NotifyPropertyChanged("Name"); }
        }
        /// <summary>
        /// Starts as an empty string rather than null, so a new permission serializes Name as
        /// empty.
        /// </summary>
        protected string m_sName = string.Empty;
        /// <summary>
        /// Permission description
        /// </summary>
        [DataMember(Name = "Description", Order = 4)]
        public string Description
        {
            get { return m_sDesc; }
            set { m_sDesc = value; NotifyPropertyChanged("Description"); }
        }
        /// <summary>
        /// Same empty-string default as Name.
        /// </summary>
        protected string m_sDesc = string.Empty;
        /// <summary>
        /// Workflows page
        /// </summary>
        [DataMember]
        public bool WorkflowPage
        {
            get { return m_WorkflowPage; }
            set
            {
                // This setter, like every flag setter below, stores the value with no notification
                // and no link to other flags; for example, AddNewGroup can be true while
                // SecurityGroupsPage is false.
                m_WorkflowPage = value;
            }
        }
        /// <summary>
        /// These backing fields are protected, so subclasses can read or set the flags directly,
        /// bypassing the properties.
        /// </summary>
        protected bool m_WorkflowPage;
        /// <summary>
        /// Webservices page
        /// </summary>
        [DataMember]
        public bool WebServicesPage
        {
            get { return m_WebServicesPage; }
            set
            {
                m_WebServicesPage = value;
            }
        }
        protected bool m_WebServicesPage;
        /// <summary>
        /// Roles page
        /// </summary>
        [DataMember]
        public bool RolesPage
        {
            get { return m_RolesPage; }
            set
            {
                m_RolesPage = value;
            }
        }
        protected bool m_RolesPage;
        /// <summary>
        /// Add New approval role
        /// </summary>
        [DataMember]
        public bool CreateNewApprovalRole
        {
            get { return m_CreateNewApprovalRole; }
            set
            {
                m_CreateNewApprovalRole = value;
            }
        }
        protected bool m_CreateNewApprovalRole;
        /// <summary>
        /// Upload new wf
        /// </summary>
        [DataMember]
        public bool UploadNewWorkflow
        {
            get { return m_UploadNewWorkflow; }
            set
            {
                m_UploadNewWorkflow = value;
            }
        }
        protected bool m_UploadNewWorkflow;        
        /// <summary>
        /// New wf
        /// </summary>
        [DataMember]
        public bool NewWorkflow
        {
            get { return m_NewWorkflow; }
            set
            {
                m_NewWorkflow = value;
            }
        }
        /// <summary>
        /// Private, unlike the protected fields around it, so a subclass changes NewWorkflow only
        /// through its property.
        /// </summary>
        private bool m_NewWorkflow;        

        /// <summary>
        /// Security groups page
        /// </summary>
        [DataMember]
        public bool SecurityGroupsPage
        {
            get { return m_SecurityGroupsPage; }
            set
            {
                m_SecurityGroupsPage = value;
            }
        }
        protected bool m_SecurityGroupsPage;
        /// <summary>
        /// Add new group
        /// </summary>
        [DataMember]
        public bool AddNewGroup
        {
            get { return m_AddNewGroup; }
            set
            {
                m_AddNewGroup = value;
            }
        }
        protected bool m_AddNewGroup;
        /// <summary>
        /// Delete group
        /// </summary>
        [DataMember]
        public bool DeleteGroup
        {
            get { return m_DeleteGroup; }
            set
            {
                m_DeleteGroup = value;
            }
        }
        protected bool m_DeleteGroup;
        /// <summary>
        /// Client apps page
        /// </summary>
        [DataMember]
        public bool ClientAppsPage
        {
            get { return m_ClientAppsPage; }
            set
            {
                m_ClientAppsPage = value;
            }
        }
        protected bool m_ClientAppsPage;
        /// <summary>
        /// Add client
        /// </summary>
        [DataMember]
        public bool AddClient
        {
            get { return m_AddClient; }
            set
            {
                m_AddClient = value;
            }
        }
        protected bool m_AddClient;
        /// <summary>
        /// Remove client
        /// </summary>
        [DataMember]
        public bool RemoveClient
        {
            get { return m_RemoveClient; }
            set
            {
                m_RemoveClient = value;
            }
        }
        protected bool m_RemoveClient;

        /// <summary>
        /// Notifications page
        /// </summary>
        [DataMember]
        public bool Notifications
        {
            // Serialized as Notifications. Like Database, Security, Engines and License below,
            // this name lacks the Page suffix that WorkflowPage and similar flags carry, and the
            // exact names are what appear on the wire.
            get { return m_Notifications; }
            set
            {
                m_Notifications = value;
            }
        }
        protected bool m_Notifications;
        /// <summary>
        /// Database page
        /// </summary>
        [DataMember]
        public bool Database
        {
            get { return m_Database; }
            set
            {
                m_Database = value;
            }
        }
        protected bool m_Database;
        /// <summary>
        /// Global vars page
        /// </summary>
        [DataMember]
        public bool GlobalVariables
        {
            get { return m_GlobalVariables; }
            set
            {
                m_GlobalVariables = value;
            }
        }
        protected bool m_GlobalVariables;
        /// <summary>
        /// Security page
        /// </summary>
        [DataMember]
        public bool Security
        {
            get { return m_Security; }
            set
            {
                m_Security = value;
            }
        }
        /// <summary>
        /// Separate from SecurityGroupsPage: setting one leaves the other unchanged.
        /// </summary>
        protected bool m_Security;
        /// <summary>
        /// Engines page
        /// </summary>
        [DataMember]
        public bool Engines
        {
            get { return m_Engines; }
            set
            {
                m_Engines = value;
            }
        }
        protected bool m_Engines;
        /// <summary>
        /// License page
        /// </summary>
        [DataMember]
        public bool License
        {
            get { return m_License; }
            set
            {
                m_License = value;
            }
        }
        protected bool m_License;
        /// <summary>
        /// Platform health page
        /// </summary>
        [DataMember]
        public bool PlatformHealth
        {
            get { return m_PlatformHealth; }
            set
            {
                m_PlatformHealth = value;
            }
        }
        protected bool m_PlatformHealth;
        /// <summary>
        /// Scripts management
        /// </summary>
        [DataMember]
        public bool ScriptsManagement
        {
            get { return m_ScriptsManagement; }
            set
            {
                m_ScriptsManagement = value;
            }
        }
        protected bool m_ScriptsManagement;
        /// <summary>
        /// Execution agents
        /// </summary>
        [DataMember]
        public bool ExecutionAgents
        {
            get { return m_ExecutionAgents; }
            set
            {
                m_ExecutionAgents = value;
            }
        }
        protected bool m_ExecutionAgents;
        /// <summary>
        /// Design pool
        /// </summary>
        [DataMember]
        public bool DesignPool
        {
            get { return m_DesignPool; }
            set
            {
                m_DesignPool = value;
            }
        }
        protected bool m_DesignPool;
        /// <summary>
        /// Dashboard
        /// </summary>
        [DataMember]
        public bool Dashboard
        {
            get { return m_Dashboard; }
            set
            {
                m_Dashboard = value;
            }
        }
        protected bool m_Dashboard;
        
        /// <summary>
        /// Permissions
        /// </summary>
        [DataMember]
        public bool PermissionsPage
        {
            get { return m_PermissionsPage; }
            set
            {
                m_PermissionsPage = value;
            }
        }
        /// <summary>
        /// The flag for the permissions page itself; like the others, it stays false unless set.
        /// </summary>
        protected bool m_PermissionsPage;

        /// <summary>
        /// Execution logs
        /// </summary>
        [DataMember]
        public bool ExecutionLogs
        {
            get { return m_ExecutionLogs; }
            set
            {
                m_ExecutionLogs = value;
            }
        }
        /// <summary>
        /// From here on the backing fields are private, so subclasses reach these flags only
        /// through their properties.
        /// </summary>
        private bool m_ExecutionLogs;
        /// <summary>
        /// Scheduler
        /// </summary>
        [DataMember]
        public bool ScheduledTasks
        {
            get { return m_ScheduledTasks; }
            set
            {
                m_ScheduledTasks = value;
            }
        }
        private bool m_ScheduledTasks;
        /// <summary>
        /// Running workflows
        /// </summary>
        [DataMember]
        public bool RunningWorkflows
        {
            get { return m_RunningWorkflows; }
            set
            {
                m_RunningWorkflows = value;
            }
        }
        private bool m_RunningWorkflows;
        /// <summary>
        /// Admin sessions
        /// </summary>
        [DataMember]
        public bool AdminSessions
        {
            get { return m_AdminSessions; }
            set
            {
                m_AdminSessions = value;
            }
        }
        private bool m_AdminSessions;
        /// <summary>
        /// Checkout
        /// </summary>
        [DataMember]
        public bool Checkout
        {
            get { return m_Checkout; }
            set
            {
                m_Checkout = value;
            }
        }
        private bool m_Checkout;
        /// <summary>
        /// Timestamp approval active
        /// </summary>
        [DataMember]
        public bool TimestampApprovalActive
        {
            get { return m_TimestampApprovalActive; }
            set
            {
                m_TimestampApprovalActive = value;
            }
        }
        private bool m_TimestampApprovalActive;
        /// <summary>
        /// Timestamp toggle active count
        /// </summary>
        [DataMember]
        public bool TimestampToggleActiveCount
        {
            get { return m_TimestampToggleActiveCount; }
            set
            {
                m_TimestampToggleActiveCount = value;
            }
        }
        private bool m_TimestampToggleActiveCount;
        /// <summary>
        /// Webservices domains assignment
        /// </summary>
        [DataMember]
        public bool Domains
        {
            // Serialized under the property name Domains, not the lower-case field name.
            get { return m_domains; }
            set
            {
                m_domains = value;
            }
        }
        private bool m_domains;

        /// <summary>
        /// A DataMember without a Name serializes under the property name, HighAvailability; the
        /// same holds for each unnamed flag.
        /// </summary>
        [DataMember]
        public bool HighAvailability
        {
            get { return m_HighAvailability; }
            set
            {
                m_HighAvailability = value;
            }
        }
        private bool m_HighAvailability;
        /// <summary>
        /// Appearance
        /// </summary>

        [DataMember]
        public bool Appearance
        {
            get { return m_Appearance; }
            set
            {
                m_Appearance = value;
            }
        }
        private bool m_Appearance;
        /// <summary>
        /// Internationalization
        /// </summary>

        [DataMember]
        public bool Internationalization
        {
            get { return m_Internationalization; }
            set
            {
                m_Internationalization = value;
            }
        }
        private bool m_Internationalization;
        /// <summary>
        /// Tenants
        /// </summary>

        [DataMember]
        public bool AddTenant
        {
            get { return m_AddTenant; }
            set
            {
                m_AddTenant = value;
            }
        }
        private bool m_AddTenant;
        /// <summary>
        /// RemoveTenant and the tenant flags after it have no Order, so they are serialized
        /// alphabetically among the other flags rather than in declaration order.
        /// </summary>
        [DataMember]
        public bool RemoveTenant
        {
            get { return m_RemoveTenant; }
            set
            {
                m_RemoveTenant = value;
            }
        }
        private bool m_RemoveTenant;
        [DataMember]
        public bool ChangeTenantInfo
        {
            get { return m_ChangeTenantInfo; }
            set
            {
                m_ChangeTenantInfo = value;
            }
        }
        private bool m_ChangeTenantInfo;
        [DataMember]
        public bool AddTenantAgent
        {
            get { return m_AddTenantAgent; }
            set
            {
                m_AddTenantAgent = value;
            }
        }
        private bool m_AddTenantAgent;
        [DataMember]
        public bool RemoveTenantAgent
        {
            get { return m_RemoveTenantAgent; }
            set
            {
                m_RemoveTenantAgent = value;
            }
        }
        private bool m_RemoveTenantAgent;
        [DataMember]
        public bool AddTenantUser
        {
            get { return m_AddTenantUser; }
            set
            {
                m_AddTenantUser = value;
            }
        }
        private bool m_AddTenantUser;
        [DataMember]
        public bool RemoveTenantUser
        {
            get { return m_RemoveTenantUser; }
            set
            {
                m_RemoveTenantUser = value;
            }
        }
        private bool m_RemoveTenantUser;
        /// <summary>
        /// Declared last, yet serialized between Appearance and ChangeTenantInfo in the
        /// alphabetical run of unordered members.
        /// </summary>
        [DataMember]
        public bool CentralStorageSave
        {
            get { return m_CentralStorageSave; }
            set
            {
                m_CentralStorageSave = value;
            }
        }
        private bool m_CentralStorageSave;

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raises the event only when at least one handler is subscribed; it is private, so only
        /// ID, Name and Description reach it, and subclasses cannot raise it.
        /// </summary>
        private void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
        #endregion
    }
}
