/*
 * Describes one named permission set: its id, the group ids it applies to, a serialized form, and
 * a boolean flag for each page or action it covers. Under DataContractSerializer it is written as
 * Permission. The five identity members carry explicit names and orders, and every flag uses its
 * property name. Each flag defaults to false, so a new instance grants nothing until flags are
 * set.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions
{
    /// <summary>
    /// The contract name Permission replaces the class name in serialized output, so renaming the
    /// class does not change the wire name.
    /// </summary>
    [DataContract(Name = "Permission")]
    public class PermissionDto
    {
        /// <summary>
        /// DataContractSerializer writes members without an Order first, alphabetically, then the
        /// ordered ones by Order. So all flags, starting with AddClient, come before Id, ID_Group,
        /// Name, Description and SerializedPermission.
        /// </summary>
        [DataMember(Name = "Id", Order = 1)]
        public int Id { get; set; }

        /// <summary>
        /// A public field, not a property, set to an empty list so each new instance starts with no
        /// groups; the serializer still writes it because of DataMember.
        /// </summary>
        [DataMember(Name = "ID_Group", Order = 2)]
        public List<int> IdGroup = new List<int>();

        [DataMember(Name = "Name", Order = 3)]
        public string Name { get; set; }

        [DataMember(Name = "Description", Order = 4)]
        public string Description { get; set; }

        /// <summary>
        /// Shares Order 4 with Description, so the two are ordered by name and Description is
        /// written first.
        /// </summary>
        [DataMember(Name = "SerializedPermission", Order = 4)]
        public string SerializedPermission { get; set; }

        /// <summary>
        /// Unlike the members above, the flags take their serialized names from their property
        /// names, so renaming one changes the contract.
        /// </summary>
        [DataMember]
        public bool WorkflowPage { get; set; }

        [DataMember]
        public bool WebServicesPage { get; set; }

        [DataMember]
        public bool RolesPage { get; set; }

        [DataMember]
        public bool CreateNewApprovalRole { get; set; }

        [DataMember]
        public bool UploadNewWorkflow { get; set; }

        [DataMember]
        public bool NewWorkflow { get; set; }

        [DataMember]
        public bool SecurityGroupsPage { get; set; }

        [DataMember]
        public bool AddNewGroup { get; set; }

        [DataMember]
        public bool DeleteGroup { get; set; }

        [DataMember]
        public bool ClientAppsPage { get; set; }

        [DataMember]
        public bool AddClient { get; set; }

        [DataMember]
        public bool RemoveClient { get; set; }

        [DataMember]
        public bool Notifications { get; set; }

        [DataMember]
        public bool Database { get; set; }

        [DataMember]
        public bool GlobalVariables { get; set; }

        [DataMember]
        public bool Security { get; set; }

        [DataMember]
        public bool Engines { get; set; }

        [DataMember]
        public bool FlowsterInstances { get; set; }

        [DataMember]
        public bool License { get; set; }

        [DataMember]
        public bool PlatformHealth { get; set; }

        [DataMember]
        public bool ScriptsManagement { get; set; }

        [DataMember]
        public bool ExecutionAgents { get; set; }

        [DataMember]
        public bool DesignPool { get; set; }

        [DataMember]
        public bool Dashboard { get; set; }

        [DataMember]
        public bool PermissionsPage { get; set; }

        [DataMember]
        public bool ExecutionLogs { get; set; }

        [DataMember]
        public bool ScheduledTasks { get; set; }

        [DataMember]
        public bool RunningWorkflows { get; set; }

        [DataMember]
        public bool PendingWorkflows { get; set; }

        [DataMember]
        public bool AdminSessions { get; set; }

        [DataMember]
        public bool Checkout { get; set; }

        [DataMember]
        public bool TimestampApprovalActive { get; set; }

        [DataMember]
        public bool TimestampToggleActiveCount { get; set; }

        [DataMember]
        public bool Domains { get; set; }

        [DataMember]
        public bool HighAvailability { get; set; }

        [DataMember]
        public bool Appearance { get; set; }

        [DataMember]
        public bool PortalAppearance { get; set; }

        [DataMember]
        public bool LoginformAppearance { get; set; }

        [DataMember]
        public bool ApprovalAppearance { get; set; }

        [DataMember]
        public bool Internationalization { get; set; }

        [DataMember]
        public bool AddTenant { get; set; }

        [DataMember]
        public bool RemoveTenant { get; set; }

        [DataMember]
        public bool ChangeTenantInfo { get; set; }

        [DataMember]
        public bool AddTenantAgent { get; set; }

        [DataMember]
        public bool RemoveTenantAgent { get; set; }

        [DataMember]
        public bool AddTenantUser { get; set; }

        [DataMember]
        public bool RemoveTenantUser { get; set; }

        [DataMember]
        public bool CentralStorageSave { get; set; }

        [DataMember]
        public bool EnableStaging { get; set; }

        [DataMember]
        public bool CertStore { get; set; }

        [DataMember]
        public bool LocalLogging { get; set; }
        
        [DataMember]
        public bool PlatformStatus { get; set; }

        [DataMember]
        public bool GDPR { get; set; }

        [DataMember]
        public bool SharedHistory { get; set; }

        [DataMember]
        public bool EventingPage { get; set; }

        /// <summary>
        /// The last flag. A new flag needs its own DataMember attribute, or the serializer skips
        /// it.
        /// </summary>
        [DataMember]
        public bool GeneralSettingsPage { get; set; }
    }
}
