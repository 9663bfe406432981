namespace RALVIDOR.Flowster.Administrator.AdministrationService {

    // Data contracts of the service reference that neither the generated pieces nor the service's
    // own contract assemblies (048, 059) hold: written from the Administrator's calls, with the
    // members it reads and sets (master database rows after 098's columns).

    [System.Runtime.Serialization.DataContractAttribute(Name="CVariable", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts", IsReference=true)]
    public partial class CVariable : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FolderID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FolderName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<VariableAttribute> Attributes { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<int> AssignedAdminGroups { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<GroupContainer> AssignedAdminGroupsObj { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CFolder", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts", IsReference=true)]
    public partial class CFolder : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParentName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<CFolder> SubFolders { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<CVariable> Variables { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<object> Items { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsNodeExpanded { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<int> AssignedAdminGroups { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<GroupContainer> AssignedAdminGroupsObj { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CScript", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts", IsReference=true)]
    public partial class CScript : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsActive { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FolderID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VersionID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VersionName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<int> AssignedGroupAdmins { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<GroupContainer> AssignedAdminGroupsObj { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CScriptVersion", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts", IsReference=true)]
    public partial class CScriptVersion : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FolderID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<CScript> Scripts { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsNodeExpanded { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSelected { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CScriptFolder", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts", IsReference=true)]
    public partial class CScriptFolder : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParentID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<CScriptFolder> SubFolders { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<CScriptVersion> ScriptVersions { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<CScript> Scripts { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<object> Items { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsNodeExpanded { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSelected { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<int> AssignedAdminGroups { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<GroupContainer> AssignedAdminGroupsObj { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ADDomain", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class ADDomain : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FQDN { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShortName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LDAP { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string siteName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Username { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseSSL { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMachineDomain { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CInstance", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts", IsReference=true)]
    public partial class CInstance : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string URL { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GUID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string APIUser { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CInstanceFolder", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts", IsReference=true)]
    public partial class CInstanceFolder : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParentID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<CInstanceFolder> SubFolders { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<CInstance> Instances { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<object> Items { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsNodeExpanded { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CTenant", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts", IsReference=true)]
    public partial class CTenant : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Logo { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Database_DTO MappedDb { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Agents_DTO> MappedAgents { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<User_DTO> MappedUsers { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="SQLConfiguration", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class SQLConfiguration : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NeedsImpersonation { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Username { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Tenant_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Tenant_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="User_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class User_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SAMAccount { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Domain { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Database_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Database_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServerName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServerIP { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SQLInstance { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DBName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SQLAuthUser { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SqlAuthPassword { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Agents_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Agents_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Endpoint { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Type { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Mapping_Tenant_User_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Mapping_Tenant_User_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Tenant { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_User { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Mapping_Tenant_Database_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Mapping_Tenant_Database_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Tenant { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Database { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Mapping_Tenant_Agent_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Mapping_Tenant_Agent_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Tenant { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Agent { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Provider_Type_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Provider_Type_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ConnectionString { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="PersistanceLog", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO")]
    public partial class PersistanceLog : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UserID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Status { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> StartExecution { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> EndExecution { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ParameterLog", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class ParameterLog : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ApprovalMapping", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts", IsReference=true)]
    public partial class ApprovalMapping : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WorkflowTimestamp Action_Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WorkflowTimestamp Approval_Timestamp { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="VMItem", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class VMItem : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Id { get; set; }
    }

    /// <summary>A directory (LDAP) entry as the service reads it for the Active Directory browser and pickers.</summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomDirectoryEntry", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class CustomDirectoryEntry : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Path { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SAMAccountName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SchemaClassName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string entryRoot { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string entryUsername { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string entryPassword { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool useSSL { get; set; }
    }

    /// <summary>Parameters of a workflow instance waiting for approval, as the execution controller returns them beside its approval detail; the Administrator reads none of its members.</summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ParametersObject", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class ParametersObject : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }

    /// <summary>A runtime binding with its group and type, as the execution controller returns it; the Administrator reads none of its members.</summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="RuntimeBindingExtended", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class RuntimeBindingExtended : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }

    /// <summary>A tree node of the web portal's tree views, as the services return it; the Administrator reads none of its members.</summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="JSTreeModel", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class JSTreeModel : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }

    /// <summary>A workflow with its ordered parameters and custom view, as the service returns it; the Administrator reads none of its members.</summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowInformation", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class WorkflowInformation : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
    }

    /// <summary>Where a log entry comes from: this machine's address and the platform it belongs to.</summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="LoggingDetail", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class LoggingDetail : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ComponentIP { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientDiscoveryGuid { get; set; }
    }

    /// <summary>An execution agent endpoint (a runtime binding) with the groups and types it can take.</summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ExecutionAgentEndpoint", Namespace="http://schemas.datacontract.org/2004/07/ExecutionAgent")]
    public partial class ExecutionAgentEndpoint : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Endpoint { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Domain { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Username { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> LastScore { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Runtime_Group_DTO Selected_Runtime_Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Runtime_Type_DTO Selected_Runtime_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Runtime_Group_DTO> RuntimeGroups { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Runtime_Type_DTO> RuntimeTypes { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int selectedGroupIndex { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int selectedTypeIndex { get; set; }
    }
}

namespace RALVIDOR.Flowster.Administrator.AdministrationService {

    // The licence as the service reports it (GetLicense); the Administrator only reads it.

    [System.Runtime.Serialization.DataContractAttribute(Name="LicenseInfo", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class LicenseInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ClientHelper Client { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ProductHelper Product { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Constants.LicenseStatus Status { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRegistered { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxWorkflows { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxExecutionAgents { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxTenants { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPerpetualSubscription { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EndDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MaintenanceAvailable { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MaintenancePerpetual { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime MaintenanceStartDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime MaintenanceEndDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MaintenanceType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MaintenanceName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool supportAvailable { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool supportPerpetual { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime SupportStartDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime SupportEndDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SupportType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SupportName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public dCenterLicenseInfo dCenterInfo { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="dCenterLicenseInfo", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class dCenterLicenseInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsPresent { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ProductHelper Product { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AvailableRuntimes { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<RALVIDOR.Products.dCenter.FeaturePack> FeaturePacks { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool dCenterMaintenanceAvailable { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool dCenterMaintenancePerpetual { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime dCenterMaintenanceStartDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime dCenterMaintenanceEndDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dCenterMaintenanceType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dCenterMaintenanceName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool dCenterSupportAvailable { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool dCenterSupportPerpetual { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime dCenterSupportStartDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime dCenterSupportEndDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dCenterSupportType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dCenterSupportName { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ClientHelper", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class ClientHelper : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VAT { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Username { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Url { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ProductHelper", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class ProductHelper : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Version { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReleaseDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Developer { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Partner { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicenseType { get; set; }
    }

    public static partial class Constants {

        /// <summary>Licence state the service reports; only Licensed and Trial leave the Administrator unlocked.</summary>
        [System.Runtime.Serialization.DataContractAttribute(Name="Constants.LicenseStatus", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
        public enum LicenseStatus : int {
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Licensed = 0,
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Trial = 1,
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Unlicensed = 2,
            [System.Runtime.Serialization.EnumMemberAttribute()]
            UnlicensedBad = 3,
            [System.Runtime.Serialization.EnumMemberAttribute()]
            UnlicensedNoFilePresent = 4,
            [System.Runtime.Serialization.EnumMemberAttribute()]
            UnlicensedLimitMaxWorkflowsReached = 5,
            [System.Runtime.Serialization.EnumMemberAttribute()]
            UnlicensedTasksLimitReached = 6,
            [System.Runtime.Serialization.EnumMemberAttribute()]
            UnlicensedOperationsLimitReached = 7,
        }
    }
}
