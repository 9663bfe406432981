namespace RALVIDOR.Flowster.Administrator.AdministrationService {

    // Data contracts of the service reference that the generated pieces beside this one do not hold:
    // written from the service's own contracts (048 RALVIDOR.Flowster.Administration.DataContracts,
    // 059 RALVIDOR.Flowster.DTO) under their data contract names and members, as a service
    // reference generates them (collections as List<T>).

    [System.Runtime.Serialization.DataContractAttribute(Name="ActionParameter", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class ActionParameter : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Guid { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? ID_ApprovalDetail { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] NameValueBinary { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Activity_Approval_Detail_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Activity_Approval_Detail_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ActivityDisplayName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApprovedMessage { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DaysValid { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeniedMessage { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailContent { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> ExcludeInitUser { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExpiredMessage { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_ActivityApprovalRole { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Group_Child_SubmittedBy { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_Role { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NotificationText { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NotifyUser { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SendDefaultMails { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Status { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime SubmittedAt { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubmitterEmail { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WF_Guid { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Agent_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Agent_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Hash { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_Service_Portal { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Service_Portal_DTO Service_Portal { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Agent_Setting_DTO> Agent_Setting { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Agent_Setting_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Agent_Setting_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Agent { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Agent_DTO Agent { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ApprovalLog", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class ApprovalLog : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ApprovalDetailId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ApprovalType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> DenyAction { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DenyComment { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int GroupChildId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSequential { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> NumberOfDays { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RoleId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Status { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VotesForNo { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int VotesForYes { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid WFExecutionGUID { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ApprovalRole", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class ApprovalRole : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Delay { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ApproveByAll { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SequentialApproval { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<GroupUserBase> groups { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<GroupUserBase> users { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<GroupChild> usersApproval { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Approval_Detail_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Approval_Detail_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comments { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ExecutedAt { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Group_Child_SubmittedBy { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_WF_Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Status { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime SubmittedAt { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubmitterEmail { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Approval_Mapping_DTO Approval_Mapping { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Vote_DTO> Vote { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Approval_Mapping_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Approval_Mapping_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_WF_Timestamp_Action { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DaysValid { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_WF_Timestamp_Approval { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Timestamp_DTO WF_Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Timestamp_DTO WF_Timestamp1 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Approval_Detail_DTO> Approval_Detail { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CClient", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts", IsReference=true)]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CClientSetting))]
    public partial class CClient : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientDescription { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientHash { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] ImgArray { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string URL { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowClient { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowSettings { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowSecurity { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowAgents { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowConfiguration { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<GroupUserBase> Groups { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<GroupUserBase> Users { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<CClientSetting> Settings { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<CAgent> Agents { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="CClientSetting", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts", IsReference=true)]
    public partial class CClientSetting : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ClientID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientSettingName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientSettingValue { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClientSettingDescription { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Category_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Category_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Icon { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsDeleted { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsReadOnly { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsSnippetCategory { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> OrderIndex { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ParentID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Display_Name_DTO> WF_Display_Name { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Custom_Control_Type_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Custom_Control_Type_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_AD_DataSource_DTO> WF_Parameter_AD_DataSource { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_Powershell_DTO> WF_Parameter_Powershell { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_SQL_DataSource_DTO> WF_Parameter_SQL_DataSource { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_SSH_DTO> WF_Parameter_SSH { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_VMPicker_DataSource_DTO> WF_Parameter_VMPicker_DataSource { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_VMwareHostPicker_DataSource_DTO> WF_Parameter_VMwareHostPicker_DataSource { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_WMI_DataSource_DTO> WF_Parameter_WMI_DataSource { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="DataSource_Type_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class DataSource_Type_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_AD_DataSource_DTO> WF_Parameter_AD_DataSource { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_Powershell_DTO> WF_Parameter_Powershell { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_SQL_DataSource_DTO> WF_Parameter_SQL_DataSource { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_SSH_DTO> WF_Parameter_SSH { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_VMPicker_DataSource_DTO> WF_Parameter_VMPicker_DataSource { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_VMwareHostPicker_DataSource_DTO> WF_Parameter_VMwareHostPicker_DataSource { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_WMI_DataSource_DTO> WF_Parameter_WMI_DataSource { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="GV_Attribute_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class GV_Attribute_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_GV_Variable { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GV_Variable_DTO GV_Variable { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="GV_Group_Mapping_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class GV_Group_Mapping_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_GRP { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_GV { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GV_Variable_DTO GV_Variable { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="GV_Timestamp_Mapping_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class GV_Timestamp_Mapping_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_GlobalVariable { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_WF_Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GV_Variable_DTO GV_Variable { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Timestamp_DTO WF_Timestamp { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="GV_Variable_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class GV_Variable_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FolderName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<GV_Attribute_DTO> GV_Attribute { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<GV_Group_Mapping_DTO> GV_Group_Mapping { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<GV_Timestamp_Mapping_DTO> GV_Timestamp_Mapping { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="GroupChild", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class GroupChild : GroupUserBase {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Domain { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GroupChildType ChildType { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="GroupContainer", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(Runtime_Binding_DTO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.List<Runtime_Binding_DTO>))]
    public partial class GroupContainer : GroupUserBase {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Parent { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GroupTypeEnum GroupType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Runtime_Group_DTO> AssignedRuntimeGroups { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="GroupUserBase", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GroupContainer))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(GroupChild))]
    public partial class GroupUserBase : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<GroupUserBase> Children { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsNodeExpanded { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsChecked { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEnabled { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSelected { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RestAPIToken { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OrderIndex { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Group_Child_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Group_Child_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Display_Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Domain { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_Group_Child_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Identifier { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Group_Child_Type_DTO Group_Child_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Group_Child_Mapping_DTO> Group_Child_Mapping { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Role_User_DTO> Role_User { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Service_Portal_User_DTO> Service_Portal_User { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Traffic_Log_DTO> Traffic_Log { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Vote_DTO> Vote { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Web_Service_User_DTO> Web_Service_User { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Checkout_DTO> WF_Checkout { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Log_DTO> WF_Log { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Schedule_DTO> WF_Schedule { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Tracking_Item_DTO> WF_Tracking_Item { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_User_DTO> WF_User { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Group_Child_Mapping_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Group_Child_Mapping_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Group_Child { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Group_DTO Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Group_Child_DTO Group_Child { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Group_Child_Type_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Group_Child_Type_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Group_Child_DTO> Group_Child { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Group_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Group_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ParentID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Group_Child_Mapping_DTO> Group_Child_Mapping { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Role_Group_DTO> Role_Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Runtime_Group_Security_Group_Mapping_DTO> Runtime_Group_Security_Group_Mapping { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Script_Folder_Group_Mapping_DTO> Script_Folder_Group_Mapping { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Script_Group_Mapping_DTO> Script_Group_Mapping { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Service_Portal_Group_DTO> Service_Portal_Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Web_Service_Group_DTO> Web_Service_Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Group_DTO> WF_Group { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="InstancesTable", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class InstancesTable : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long SurrogateInstanceId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BlockingBookmarks { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] ComplexDataProperties { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreationTime { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<byte> DataEncodingOption { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExecutionStatus { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsCompleted { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsInitialized { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsReadyToRun { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsSuspended { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastMachineRunOn { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastUpdated { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<byte> MetadataEncodingOption { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] MetadataProperties { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> PendingTimer { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] PrimitiveDataProperties { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> ServiceDeploymentId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long SurrogateIdentityId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> SurrogateLockOwnerId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SuspensionExceptionName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SuspensionReason { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Version { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> WorkflowHostType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] WriteOnlyComplexDataProperties { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] WriteOnlyPrimitiveDataProperties { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="JavascriptVariable_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class JavascriptVariable_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id_Timestamp { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Log_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Log_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApplicationHash { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Exception { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Username { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ParameterTestValue", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class ParameterTestValue : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WFID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DependencyID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TestValue { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="ReportingData", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class ReportingData : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sTaskTimestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sStartedBy { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageCount { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sDescription { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sComments { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sStartedAt { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sFinishedAt { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sOverallStatus { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sApprovalStatus { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> lstParams { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sTrackingData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<string> lTrackingData { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Role_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Role_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> ApproveByAll { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Delay { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> SequentialApproval { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Role_Group_DTO> Role_Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Role_Mapping_DTO> Role_Mapping { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Role_User_DTO> Role_User { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Role_Group_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Role_Group_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Role { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> OrderIndex { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Group_DTO Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Role_DTO Role { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Role_Mapping_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Role_Mapping_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Role { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_WF_Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Role_DTO Role { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Timestamp_DTO WF_Timestamp { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Role_User_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Role_User_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Group_Child { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Role { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> OrderIndex { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Group_Child_DTO Group_Child { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Role_DTO Role { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Runtime_Binding_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Runtime_Binding_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Domain { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Endpoint { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Runtime_Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Runtime_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastCheck { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> LastScore { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Runtime_Group_DTO Runtime_Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Runtime_Type_DTO Runtime_Type { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Runtime_Group_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Runtime_Group_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GroupName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Runtime_Binding_DTO> Runtime_Binding { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Runtime_Group_Security_Group_Mapping_DTO> Runtime_Group_Security_Group_Mapping { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Runtime_Group_Security_Group_Mapping_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Runtime_Group_Security_Group_Mapping_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_RuntimeGroup { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_SecurityGroup { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Runtime_Group_DTO Runtime_Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Group_DTO Group { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Runtime_Type_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Runtime_Type_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Runtime_Binding_DTO> Runtime_Binding { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Scheduler_Daily_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Scheduler_Daily_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> NumberOfExecutions { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Repeat_each { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Start { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Stop_after { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Stop_Never { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Stop_on { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Schedule_DTO> WF_Schedule { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Scheduler_Hourly_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Scheduler_Hourly_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> NumberOfExecutions { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Repeat_each { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Start { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Stop_after { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Stop_Never { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Stop_on { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Schedule_DTO> WF_Schedule { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Scheduler_Minutely_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Scheduler_Minutely_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> NumberOfExecutions { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Repeat_each { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Start { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Stop_after { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Stop_Never { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Stop_on { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Schedule_DTO> WF_Schedule { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Scheduler_Monthly_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Scheduler_Monthly_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> NumberOfExecutions { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Repeat_after { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Repeat_each { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Start { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Stop_After { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Stop_Never { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Stop_On { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Schedule_DTO> WF_Schedule { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Scheduler_Weekly_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Scheduler_Weekly_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> NumberOfExecutions { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Repeat_day_Fr { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Repeat_day_M { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Repeat_day_Sa { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Repeat_day_Su { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Repeat_day_T { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Repeat_day_Th { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Repeat_day_W { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Repeat_each_week { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Start { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Stop_After { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Stop_Never { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Stop_on { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Schedule_DTO> WF_Schedule { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Scheduler_Yearly_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Scheduler_Yearly_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> NumberOfExecutions { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Repeat_each { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Start { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Stop_After { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Stop_Never { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Stop_on { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Schedule_DTO> WF_Schedule { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Script_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Script_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FolderID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsActive { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> VersionID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Script_Folder_DTO Script_Folder { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Script_Version_DTO Script_Version { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Script_Group_Mapping_DTO> Script_Group_Mapping { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Scripts_Timestamps_Mapping_DTO> Scripts_Timestamps_Mapping { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Script_Folder_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Script_Folder_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParentID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Script_DTO> Script { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Script_Folder_Group_Mapping_DTO> Script_Folder_Group_Mapping { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Script_Version_DTO> Script_Version { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Script_Folder_Group_Mapping_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Script_Folder_Group_Mapping_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id_Folder { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id_GR { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Group_DTO Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Script_Folder_DTO Script_Folder { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Script_Group_Mapping_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Script_Group_Mapping_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id_Script { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id_GR { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Group_DTO Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Script_DTO Script { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Script_Version_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Script_Version_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_FolderScript { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Script_DTO> Script { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Script_Folder_DTO Script_Folder { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Scripts_Timestamps_Mapping_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Scripts_Timestamps_Mapping_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ScriptID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TimestampID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Script_DTO Script { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Timestamp_DTO WF_Timestamp { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Service_Portal_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Service_Portal_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Hash { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Image { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Url { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsShown { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Agent_DTO> Agent { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Service_Portal_Group_DTO> Service_Portal_Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Service_Portal_Setting_DTO> Service_Portal_Setting { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Service_Portal_User_DTO> Service_Portal_User { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Service_Portal_Feature_DTO> Service_Portal_Feature { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Service_Portal_Feature_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Service_Portal_Feature_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Service_Portal { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Setting { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Security { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Agent { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Configuration { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Service_Portal_DTO Service_Portal { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Service_Portal_Group_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Service_Portal_Group_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Service_Portal { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Group_DTO Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Service_Portal_DTO Service_Portal { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Service_Portal_Setting_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Service_Portal_Setting_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Service_Portal { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Service_Portal_DTO Service_Portal { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Service_Portal_User_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Service_Portal_User_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Service_Portal { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Group_Child { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RestAPIToken { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Group_Child_DTO Group_Child { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Service_Portal_DTO Service_Portal { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Sessions_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Sessions_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Username { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MachineName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> StartDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> EndDate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Status { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastActive { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="TopStat", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class TopStat : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, int> TopWorkflows { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, int> TopUsers { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="TrackingItem", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class TrackingItem : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<TrackingItemValue> Values { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="TrackingItemValue", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class TrackingItemValue : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Traffic_Log_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Traffic_Log_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Group_Child { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Link { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Additional_Data { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Group_Child_DTO Group_Child { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="VariableAttribute", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class VariableAttribute : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_GV_Variable { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsVisible { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Vote_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Vote_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Approval_Detail { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Group_Child { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Role { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RoleVoted { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Approval_Detail_DTO Approval_Detail { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Group_Child_DTO Group_Child { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Checkout_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class WF_Checkout_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_WF_Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Group_Child { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Time { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MachineName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Group_Child_DTO Group_Child { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Timestamp_DTO WF_Timestamp { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Display_Name_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class WF_Display_Name_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> OrderIndex { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Category { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsDeleted { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Category_DTO Category { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Version_DTO> WF_Version { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Group_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class WF_Group_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_WF_Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Group_DTO Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Timestamp_DTO WF_Timestamp { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Parameter_Group_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class WF_Parameter_Group_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_WF_Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Icon { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OrderIndex { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_DTO> WF_Parameter { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Timestamp_DTO WF_Timestamp { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Parameter_Powershell_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class WF_Parameter_Powershell_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_WF_Parameter { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_DataSourceType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Control_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Script { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Servername { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Username { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Custom_Control_Type_DTO Custom_Control_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DataSource_Type_DTO DataSource_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Parameter_DTO WF_Parameter { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Parameter_SQL_DataSource_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class WF_Parameter_SQL_DataSource_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_WorkflowParameter { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_DataSourceType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Control_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ConnectionString { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Command { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Custom_Control_Type_DTO Custom_Control_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DataSource_Type_DTO DataSource_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Parameter_DTO WF_Parameter { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Parameter_SSH_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class WF_Parameter_SSH_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_WF_Parameter { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_DataSourceType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Host { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Username { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Script { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Control_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Passphrase { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Certificate { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Port { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserCert { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Machine { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Custom_Control_Type_DTO Custom_Control_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DataSource_Type_DTO DataSource_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Parameter_DTO WF_Parameter { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Parameter_TestValue_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class WF_Parameter_TestValue_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_WF { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Dependency { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TestValue { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Parameter_DTO WF_Parameter { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Parameter_VMPicker_DataSource_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class WF_Parameter_VMPicker_DataSource_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_WF_Parameter { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_DataSourceType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Control_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Server { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Port { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Secure { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string User { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pass { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Recursive { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Templates { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FullPath { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FolderID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Attributes { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Custom_Control_Type_DTO Custom_Control_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DataSource_Type_DTO DataSource_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Parameter_DTO WF_Parameter { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Parameter_VMwareHostPicker_DataSource_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class WF_Parameter_VMwareHostPicker_DataSource_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_WF_Parameter { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_DataSourceType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Control_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Server { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Port { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Secure { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string User { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Pass { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Datacenter { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Custom_Control_Type_DTO Custom_Control_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DataSource_Type_DTO DataSource_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Parameter_DTO WF_Parameter { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Parameter_Value_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class WF_Parameter_Value_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_WF_Parameter { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Display_Value { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Parameter_DTO WF_Parameter { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Parameter_WMI_DataSource_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class WF_Parameter_WMI_DataSource_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_WorkflowParameter { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_DataSourceType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Control_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Username { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Machine { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Query { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Custom_Control_Type_DTO Custom_Control_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DataSource_Type_DTO DataSource_Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Parameter_DTO WF_Parameter { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Profile_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class WF_Profile_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Notes { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Date { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WF_Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WF_Version { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SerializedXML { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> TriggerDependencyOnNext { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> TriggerDependencyOnNextPerGroup { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomGUI { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Schedule_Processing_Queue_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class WF_Schedule_Processing_Queue_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_WF_Schedule { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> ProcessingTimestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_WF_Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TriggerMachine { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Schedule_DTO WF_Schedule { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Timestamp_Active_Votes_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class WF_Timestamp_Active_Votes_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VoterSAMAccount { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime VoteTimestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Timestamp_DTO WF_Timestamp { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Timestamp_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class WF_Timestamp_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_WF_Version { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Filename { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Source { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDefault { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comment { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_RuntimeGroup { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsAutostart { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Icon { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsEnabled { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsExclusiveMode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsReadOnly { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_LinuxRuntimeGroup { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsScheduleDisabled { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> TriggerDependencyOnNext { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> TriggerDependencyOnNextPerGroup { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Screenshot { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ScheduleMode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsSnippet { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomGUI { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> TriggerDependencyOnEmpty { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> GUIWidth { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CleanedSource { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> ContainsApprovalActivity { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Approval_Mapping_DTO Approval_Mapping { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Approval_Mapping_DTO> Approval_Mapping1 { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<GV_Timestamp_Mapping_DTO> GV_Timestamp_Mapping { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Role_Mapping_DTO> Role_Mapping { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Scripts_Timestamps_Mapping_DTO> Scripts_Timestamps_Mapping { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Web_Service_DTO> Web_Service { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Checkout_DTO> WF_Checkout { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Group_DTO> WF_Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Parameter_Group_DTO> WF_Parameter_Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Schedule_DTO> WF_Schedule { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Timestamp_Active_Votes_DTO> WF_Timestamp_Active_Votes { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Version_DTO WF_Version { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_User_DTO> WF_User { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Log_DTO> WF_Log { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Tracking_Item_Value_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class WF_Tracking_Item_Value_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_WF_Tracking_Item { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Value { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Tracking_Item_DTO WF_Tracking_Item { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Version_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class WF_Version_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_WF_Display_Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> IsDeleted { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Display_Name_DTO WF_Display_Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WF_Timestamp_DTO> WF_Timestamp { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Web_Service_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Web_Service_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_WF_Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Service_Path { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Status { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Port { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> IIS_ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Local_IP { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Web_Service_Group_DTO> Web_Service_Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<Web_Service_User_DTO> Web_Service_User { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WF_Timestamp_DTO WF_Timestamp { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Web_Service_Group_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class Web_Service_Group_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Web_Service { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Group_DTO Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Web_Service_DTO Web_Service { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WebserviceGroup", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class WebserviceGroup : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Webservice { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Group { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WebserviceInstance", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class WebserviceInstance : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Wf_Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Service_Path { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Status { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? Port { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? IIS_ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LocalIP { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WebserviceUser> WebserviceUsers { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WebserviceGroup> WebserviceGroups { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WebserviceUser", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class WebserviceUser : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Webservice { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Group_Child { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WfChangesHistoryLog_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    public partial class WfChangesHistoryLog_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_WF_DisplayName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ID_WF_Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AdminUser { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Operation { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowCategory", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts", IsReference=true)]
    public partial class WorkflowCategory : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Category { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Icon { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OrderIndex { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParentID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WorkflowDisplayName> WorkflowsDisplayName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WorkflowCategory> WorkflowSubCategories { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Level { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsReadOnly { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSnippetCategory { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowDisplayName", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts", IsReference=true)]
    public partial class WorkflowDisplayName : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WorkflowCategory Parent { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_WorkflowDisplayName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OrderIndex { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WorkflowVersion> WorkflowVersions { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowLog", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class WorkflowLog : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WF_Guid { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Data { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Start_Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime? End_Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Group_Child { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sAmAccountName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ActionParameter ActionParam { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Domain { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? ID_Approval_Detail { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comments { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Instance { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_WF_Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TrackingItem TrackingItem { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowParameterGroup", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WF_Parameter_Group_DTO))]
    public partial class WorkflowParameterGroup : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int ID_WF_Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Byte[] Icon { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int OrderIndex { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowParameter_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WF_Parameter_SQL_DataSource_DTO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WF_Parameter_WMI_DataSource_DTO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WF_Parameter_SSH_DTO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WF_Parameter_AD_DataSource_DTO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WF_Parameter_DTO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WF_Parameter_Powershell_DTO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WF_Parameter_Value_DTO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WF_Parameter_VMPicker_DataSource_DTO))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WF_Parameter_VMwareHostPicker_DataSource_DTO))]
    public partial class WorkflowParameter_DTO : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public object DefaultValue { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public bool IsOptional { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public bool IsPassword { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public bool IsVirtual { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public DataSourceType DataSourceType { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public object Value { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public System.DateTime? MinDateValue { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public System.DateTime? MaxDateValue { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public int? ID_WF_Parameter_Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public bool? Today { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int WFID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public CustomControlType ControlTypeID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string DisplayName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public System.Collections.Generic.Dictionary<int, string> DependsOn { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public int OrderIndex { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public System.Collections.Generic.List<WF_Parameter_Config_DTO> Config { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public System.Collections.Generic.List<object> DataSource { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public System.Collections.Generic.List<WF_Parameter_Value_DTO> CustomValue { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public System.Collections.Generic.List<ParameterTestValue> ParameterTestValues { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public WorkflowParameterGroup ParameterGroup { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public string LDAP { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public string ADUSProp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public string ADFilter { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public int OutputVariable { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public int InputVariable { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public string OutputScript { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public string InputScript { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public System.Collections.Generic.Dictionary<int, string> Dependents { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowProfile", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts", IsReference=true)]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(WF_Profile_DTO))]
    public partial class WorkflowProfile : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string Notes { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.DateTime Date { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string WorkflowName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string WorkflowVersion { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string SerializedXML { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Boolean? TriggerDependencyOnNext { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Boolean? TriggerDependencyOnNextPerGroup { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomGUI { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowReporting", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class WorkflowReporting : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GUID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsApproval { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasTrackingData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Version { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string User { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ExecTime { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan ExecDuration { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExecStatus { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime? ExecEnd { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_WF_Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Boolean Persisted { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowTimestamp", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts", IsReference=true)]
    public partial class WorkflowTimestamp : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WorkflowVersion Parent { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Filename { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comment { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Xml.Linq.XElement Source { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Xml.Linq.XElement CleanedSource { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Xml.Linq.XElement SourceTestMode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDefault { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAutostart { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? PersistableValue { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEnabled { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsExclusiveMode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Int32 IDRuntimeGroup { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsScheduleDisabled { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ScheduleMode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TriggerDependencyOnNext { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TriggerDependencyOnNextPerGroup { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TriggerDependencyOnEmpty { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsReadOnly { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSnippet { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsTestModeEnabled { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Int32 IDLinuxRuntimeGroup { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Byte[] Icon { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Byte[] Screenshot { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ApprovalRole> RolesApproval { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<GroupUserBase> UsersGroups { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WorkflowTimestampCheckout> CheckoutUsers { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomGUI { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowTimestampCheckout", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts")]
    public partial class WorkflowTimestampCheckout : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Int32 ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GroupChild User { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Time { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MachineName { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowVersion", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.DataContracts", IsReference=true)]
    public partial class WorkflowVersion : object, System.Runtime.Serialization.IExtensibleDataObject {
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WorkflowDisplayName Parent { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_WorkflowVersion { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VersionName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<WorkflowTimestamp> WorkflowTimestamps { get; set; }
    }

}
