// The data contracts this reference shares with the Administration reference are built once, there.
using RALVIDOR.Flowster.Administrator.AdministrationService;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.Administrator.ExecutionController
{
    /// - ExecutionController States.
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "State", Namespace = "http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.Administration.Classes")]
    public class State : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private bool disabledField;
        [OptionalField]
        private bool openedField;
        [OptionalField]
        private bool selectedField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public bool disabled
        {
            get { return disabledField; }
            set
            {
                if (!disabledField.Equals(value))
                {
                    disabledField = value;
                    RaisePropertyChanged("disabled");
                }
            }
        }

        [DataMember]
        public bool opened
        {
            get { return openedField; }
            set
            {
                if (!openedField.Equals(value))
                {
                    openedField = value;
                    RaisePropertyChanged("opened");
                }
            }
        }

        [DataMember]
        public bool selected
        {
            get { return selectedField; }
            set
            {
                if (!selectedField.Equals(value))
                {
                    selectedField = value;
                    RaisePropertyChanged("selected");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// - Approval Parameters.
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ApprovalInfoParameters", Namespace = "http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.ExecutionAgent.Classes")]
    [KnownType(typeof(ApprovalDetails))]
    public class ApprovalInfoParameters : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private string CommentsField;
        [OptionalField]
        private int DaysValidField;
        [OptionalField]
        private DateTime ExecutedAtField;
        [OptionalField]
        private int ID_Approval_TimestampField;
        [OptionalField]
        private ApprovalDetailsStatus StatusField;
        [OptionalField]
        private DateTime SubmitedAtField;
        [OptionalField]
        private int SubmittedBy_ID_ChildField;
        [OptionalField]
        private string SubmitterEmailField;
        [OptionalField]
        private List<ApprovalVote> VotesField;
        [OptionalField]
        private int IDField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public string Comments
        {
            get { return CommentsField; }
            set
            {
                if ((object)CommentsField != (object)value)
                {
                    CommentsField = value;
                    RaisePropertyChanged("Comments");
                }
            }
        }

        [DataMember]
        public int DaysValid
        {
            get { return DaysValidField; }
            set
            {
                if (!DaysValidField.Equals(value))
                {
                    DaysValidField = value;
                    RaisePropertyChanged("DaysValid");
                }
            }
        }

        [DataMember]
        public DateTime ExecutedAt
        {
            get { return ExecutedAtField; }
            set
            {
                if (!ExecutedAtField.Equals(value))
                {
                    ExecutedAtField = value;
                    RaisePropertyChanged("ExecutedAt");
                }
            }
        }

        [DataMember]
        public int ID_Approval_Timestamp
        {
            get { return ID_Approval_TimestampField; }
            set
            {
                if (!ID_Approval_TimestampField.Equals(value))
                {
                    ID_Approval_TimestampField = value;
                    RaisePropertyChanged("ID_Approval_Timestamp");
                }
            }
        }

        [DataMember]
        public ApprovalDetailsStatus Status
        {
            get { return StatusField; }
            set
            {
                if (!StatusField.Equals(value))
                {
                    StatusField = value;
                    RaisePropertyChanged("Status");
                }
            }
        }

        [DataMember]
        public DateTime SubmitedAt
        {
            get { return SubmitedAtField; }
            set
            {
                if (!SubmitedAtField.Equals(value))
                {
                    SubmitedAtField = value;
                    RaisePropertyChanged("SubmitedAt");
                }
            }
        }

        [DataMember]
        public int SubmittedBy_ID_Child
        {
            get { return SubmittedBy_ID_ChildField; }
            set
            {
                if (!SubmittedBy_ID_ChildField.Equals(value))
                {
                    SubmittedBy_ID_ChildField = value;
                    RaisePropertyChanged("SubmittedBy_ID_Child");
                }
            }
        }

        [DataMember]
        public string SubmitterEmail
        {
            get { return SubmitterEmailField; }
            set
            {
                if ((object)SubmitterEmailField != (object)value)
                {
                    SubmitterEmailField = value;
                    RaisePropertyChanged("SubmitterEmail");
                }
            }
        }

        [DataMember]
        public List<ApprovalVote> Votes
        {
            get { return VotesField; }
            set
            {
                if ((object)VotesField != (object)value)
                {
                    VotesField = value;
                    RaisePropertyChanged("Votes");
                }
            }
        }

        [DataMember(Order = 9)]
        public int ID
        {
            get { return IDField; }
            set
            {
                if (!IDField.Equals(value))
                {
                    IDField = value;
                    RaisePropertyChanged("ID");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// - Approve Vote.
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ApprovalVote", Namespace = "http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.ExecutionAgent.Classes")]
    public class ApprovalVote : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private VoteType ApprovedVoteField;
        [OptionalField]
        private int ID_Group_ChildField;
        [OptionalField]
        private int ID_RoleField;
        [OptionalField]
        private string RoleNameField;
        [OptionalField]
        private int IDField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public VoteType ApprovedVote
        {
            get { return ApprovedVoteField; }
            set
            {
                if (!ApprovedVoteField.Equals(value))
                {
                    ApprovedVoteField = value;
                    RaisePropertyChanged("ApprovedVote");
                }
            }
        }

        [DataMember]
        public int ID_Group_Child
        {
            get { return ID_Group_ChildField; }
            set
            {
                if (!ID_Group_ChildField.Equals(value))
                {
                    ID_Group_ChildField = value;
                    RaisePropertyChanged("ID_Group_Child");
                }
            }
        }

        [DataMember]
        public int ID_Role
        {
            get { return ID_RoleField; }
            set
            {
                if (!ID_RoleField.Equals(value))
                {
                    ID_RoleField = value;
                    RaisePropertyChanged("ID_Role");
                }
            }
        }

        [DataMember]
        public string RoleName
        {
            get { return RoleNameField; }
            set
            {
                if ((object)RoleNameField != (object)value)
                {
                    RoleNameField = value;
                    RaisePropertyChanged("RoleName");
                }
            }
        }

        [DataMember(Order = 4)]
        public int ID
        {
            get { return IDField; }
            set
            {
                if (!IDField.Equals(value))
                {
                    IDField = value;
                    RaisePropertyChanged("ID");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// - Workflow Parameters.
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "WorkflowStartParameters", Namespace = "http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.ExecutionAgent.Classes")]
    public class WorkflowStartParameters : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        [OptionalField]
        private ApprovalInfoParameters ApprovalInfoField;
        [OptionalField]
        private string CommentsField;
        [OptionalField]
        private bool? FallbackField;
        [OptionalField]
        private string Group_ChildDisplayNameField;
        [OptionalField]
        private string Group_ChildIdentifierField;
        [OptionalField]
        private string GuidField;
        [OptionalField]
        private int ID_ExecutionAgentField;
        [OptionalField]
        private int ID_Group_ChildField;
        [OptionalField]
        private int ID_LinuxRuntimeGroupField;
        [OptionalField]
        private int ID_RuntimeGroupField;
        [OptionalField]
        private bool IsTestModeEnabledField;
        [OptionalField]
        private string LinuxEndpointField;
        [OptionalField]
        private bool NotifiedByMailField;
        [OptionalField]
        private bool NotifiedByMailForExpiredField;
        [OptionalField]
        private bool? OnlyUserViewField;
        [OptionalField]
        private byte[] ParametersField;
        [OptionalField]
        private RuntimeType RTypeField;
        [OptionalField]
        private DateTime? ScheduleTimeField;
        [OptionalField]
        private string ScheduledRepetitiveTypeField;
        [OptionalField]
        private XElement SourceField;
        [OptionalField]
        private DateTime TimestampField;
        [OptionalField]
        private string TypeField;
        [OptionalField]
        private int WFSchedulerIDField;
        [OptionalField]
        private string WorkflowDisplayNameField;
        [OptionalField]
        private int WorkflowIDField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public ApprovalInfoParameters ApprovalInfo
        {
            get { return ApprovalInfoField; }
            set
            {
                if ((object)ApprovalInfoField != (object)value)
                {
                    ApprovalInfoField = value;
                    RaisePropertyChanged("ApprovalInfo");
                }
            }
        }

        [DataMember]
        public string Comments
        {
            get { return CommentsField; }
            set
            {
                if ((object)CommentsField != (object)value)
                {
                    CommentsField = value;
                    RaisePropertyChanged("Comments");
                }
            }
        }

        [DataMember]
        public bool? Fallback
        {
            get { return FallbackField; }
            set
            {
                if (!FallbackField.Equals(value))
                {
                    FallbackField = value;
                    RaisePropertyChanged("Fallback");
                }
            }
        }

        [DataMember]
        public string Group_ChildDisplayName
        {
            get { return Group_ChildDisplayNameField; }
            set
            {
                if ((object)Group_ChildDisplayNameField != (object)value)
                {
                    Group_ChildDisplayNameField = value;
                    RaisePropertyChanged("Group_ChildDisplayName");
                }
            }
        }

        [DataMember]
        public string Group_ChildIdentifier
        {
            get { return Group_ChildIdentifierField; }
            set
            {
                if ((object)Group_ChildIdentifierField != (object)value)
                {
                    Group_ChildIdentifierField = value;
                    RaisePropertyChanged("Group_ChildIdentifier");
                }
            }
        }

        [DataMember]
        public string Guid
        {
            get { return GuidField; }
            set
            {
                if ((object)GuidField != (object)value)
                {
                    GuidField = value;
                    RaisePropertyChanged("Guid");
                }
            }
        }

        [DataMember]
        public int ID_ExecutionAgent
        {
            get { return ID_ExecutionAgentField; }
            set
            {
                if (!ID_ExecutionAgentField.Equals(value))
                {
                    ID_ExecutionAgentField = value;
                    RaisePropertyChanged("ID_ExecutionAgent");
                }
            }
        }

        [DataMember]
        public int ID_Group_Child
        {
            get { return ID_Group_ChildField; }
            set
            {
                if (!ID_Group_ChildField.Equals(value))
                {
                    ID_Group_ChildField = value;
                    RaisePropertyChanged("ID_Group_Child");
                }
            }
        }

        [DataMember]
        public int ID_LinuxRuntimeGroup
        {
            get { return ID_LinuxRuntimeGroupField; }
            set
            {
                if (!ID_LinuxRuntimeGroupField.Equals(value))
                {
                    ID_LinuxRuntimeGroupField = value;
                    RaisePropertyChanged("ID_LinuxRuntimeGroup");
                }
            }
        }

        [DataMember]
        public int ID_RuntimeGroup
        {
            get { return ID_RuntimeGroupField; }
            set
            {
                if (!ID_RuntimeGroupField.Equals(value))
                {
                    ID_RuntimeGroupField = value;
                    RaisePropertyChanged("ID_RuntimeGroup");
                }
            }
        }

        [DataMember]
        public bool IsTestModeEnabled
        {
            get { return IsTestModeEnabledField; }
            set
            {
                if (!IsTestModeEnabledField.Equals(value))
                {
                    IsTestModeEnabledField = value;
                    RaisePropertyChanged("IsTestModeEnabled");
                }
            }
        }

        [DataMember]
        public string LinuxEndpoint
        {
            get { return LinuxEndpointField; }
            set
            {
                if ((object)LinuxEndpointField != (object)value)
                {
                    LinuxEndpointField = value;
                    RaisePropertyChanged("LinuxEndpoint");
                }
            }
        }

        [DataMember]
        public bool NotifiedByMail
        {
            get { return NotifiedByMailField; }
            set
            {
                if (!NotifiedByMailField.Equals(value))
                {
                    NotifiedByMailField = value;
                    RaisePropertyChanged("NotifiedByMail");
                }
            }
        }

        [DataMember]
        public bool NotifiedByMailForExpired
        {
            get { return NotifiedByMailForExpiredField; }
            set
            {
                if (!NotifiedByMailForExpiredField.Equals(value))
                {
                    NotifiedByMailForExpiredField = value;
                    RaisePropertyChanged("NotifiedByMailForExpired");
                }
            }
        }

        [DataMember]
        public bool? OnlyUserView
        {
            get { return OnlyUserViewField; }
            set
            {
                if (!OnlyUserViewField.Equals(value))
                {
                    OnlyUserViewField = value;
                    RaisePropertyChanged("OnlyUserView");
                }
            }
        }

        [DataMember]
        public byte[] Parameters
        {
            get { return ParametersField; }
            set
            {
                if (ParametersField != value)
                {
                    ParametersField = value;
                    RaisePropertyChanged("Parameters");
                }
            }
        }

        [DataMember]
        public RuntimeType RType
        {
            get { return RTypeField; }
            set
            {
                if (!RTypeField.Equals(value))
                {
                    RTypeField = value;
                    RaisePropertyChanged("RType");
                }
            }
        }

        [DataMember]
        public DateTime? ScheduleTime
        {
            get { return ScheduleTimeField; }
            set
            {
                if (!ScheduleTimeField.Equals(value))
                {
                    ScheduleTimeField = value;
                    RaisePropertyChanged("ScheduleTime");
                }
            }
        }

        [DataMember]
        public string ScheduledRepetitiveType
        {
            get { return ScheduledRepetitiveTypeField; }
            set
            {
                if ((object)ScheduledRepetitiveTypeField != (object)value)
                {
                    ScheduledRepetitiveTypeField = value;
                    RaisePropertyChanged("ScheduledRepetitiveType");
                }
            }
        }

        [DataMember]
        public XElement Source
        {
            get { return SourceField; }
            set
            {
                if ((object)SourceField != (object)value)
                {
                    SourceField = value;
                    RaisePropertyChanged("Source");
                }
            }
        }

        [DataMember]
        public DateTime Timestamp
        {
            get { return TimestampField; }
            set
            {
                if (!TimestampField.Equals(value))
                {
                    TimestampField = value;
                    RaisePropertyChanged("Timestamp");
                }
            }
        }

        [DataMember]
        public string Type
        {
            get { return TypeField; }
            set
            {
                if ((object)TypeField != (object)value)
                {
                    TypeField = value;
                    RaisePropertyChanged("Type");
                }
            }
        }

        [DataMember]
        public int WFSchedulerID
        {
            get { return WFSchedulerIDField; }
            set
            {
                if (!WFSchedulerIDField.Equals(value))
                {
                    WFSchedulerIDField = value;
                    RaisePropertyChanged("WFSchedulerID");
                }
            }
        }

        [DataMember]
        public string WorkflowDisplayName
        {
            get { return WorkflowDisplayNameField; }
            set
            {
                if ((object)WorkflowDisplayNameField != (object)value)
                {
                    WorkflowDisplayNameField = value;
                    RaisePropertyChanged("WorkflowDisplayName");
                }
            }
        }

        [DataMember]
        public int WorkflowID
        {
            get { return WorkflowIDField; }
            set
            {
                if (!WorkflowIDField.Equals(value))
                {
                    WorkflowIDField = value;
                    RaisePropertyChanged("WorkflowID");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// - Approval details info.
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ApprovalDetails", Namespace = "http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.ExecutionControllerWinService.Classes")]
    public class ApprovalDetails : ApprovalInfoParameters
    {
        [OptionalField]
        private bool CanVoteField;
        [OptionalField]
        private DateTime? ExecutedAt1Field;
        [OptionalField]
        private List<ApprovalRole> RolesRemainingField;
        [OptionalField]
        private GroupChild SubmitedByField;
        [OptionalField]
        private string TimestampActionNameField;
        [OptionalField]
        private string TimestampApprovalNameField;

        [DataMember]
        public bool CanVote
        {
            get { return CanVoteField; }
            set
            {
                if (!CanVoteField.Equals(value))
                {
                    CanVoteField = value;
                    RaisePropertyChanged("CanVote");
                }
            }
        }

        [DataMember(Name = "ExecutedAt")]
        public DateTime? ExecutedAt1
        {
            get { return ExecutedAt1Field; }
            set
            {
                if (!ExecutedAt1Field.Equals(value))
                {
                    ExecutedAt1Field = value;
                    RaisePropertyChanged("ExecutedAt1");
                }
            }
        }

        [DataMember]
        public List<ApprovalRole> RolesRemaining
        {
            get { return RolesRemainingField; }
            set
            {
                if ((object)RolesRemainingField != (object)value)
                {
                    RolesRemainingField = value;
                    RaisePropertyChanged("RolesRemaining");
                }
            }
        }

        [DataMember]
        public GroupChild SubmitedBy
        {
            get { return SubmitedByField; }
            set
            {
                if ((object)SubmitedByField != (object)value)
                {
                    SubmitedByField = value;
                    RaisePropertyChanged("SubmitedBy");
                }
            }
        }

        [DataMember]
        public string TimestampActionName
        {
            get { return TimestampActionNameField; }
            set
            {
                if ((object)TimestampActionNameField != (object)value)
                {
                    TimestampActionNameField = value;
                    RaisePropertyChanged("TimestampActionName");
                }
            }
        }

        [DataMember]
        public string TimestampApprovalName
        {
            get { return TimestampApprovalNameField; }
            set
            {
                if ((object)TimestampApprovalNameField != (object)value)
                {
                    TimestampApprovalNameField = value;
                    RaisePropertyChanged("TimestampApprovalName");
                }
            }
        }
    }
}
