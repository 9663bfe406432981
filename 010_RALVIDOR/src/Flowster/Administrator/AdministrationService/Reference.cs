namespace RALVIDOR.Flowster.Administrator.AdministrationService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Log_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    [System.SerializableAttribute()]
    public class WF_Log_DTO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommentsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> End_TimestampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RALVIDOR.Flowster.Administrator.AdministrationService.Group_Child_DTO Group_ChildField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> ID_Approval_DetailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_Group_ChildField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_InstanceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_WF_TimestampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> NotifiedByMailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> NotifiedByMailForExpiredField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> PersistedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime Start_TimestampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WF_GuidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] WF_OutputsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RALVIDOR.Flowster.Administrator.AdministrationService.WF_Timestamp_DTO WF_TimestampField;
        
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
        public string Comments {
            get {
                return this.CommentsField;
            }
            set {
                if ((object.ReferenceEquals(this.CommentsField, value) != true)) {
                    this.CommentsField = value;
                    this.RaisePropertyChanged("Comments");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Data {
            get {
                return this.DataField;
            }
            set {
                if ((object.ReferenceEquals(this.DataField, value) != true)) {
                    this.DataField = value;
                    this.RaisePropertyChanged("Data");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> End_Timestamp {
            get {
                return this.End_TimestampField;
            }
            set {
                if ((this.End_TimestampField.Equals(value) != true)) {
                    this.End_TimestampField = value;
                    this.RaisePropertyChanged("End_Timestamp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorMessageField, value) != true)) {
                    this.ErrorMessageField = value;
                    this.RaisePropertyChanged("ErrorMessage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RALVIDOR.Flowster.Administrator.AdministrationService.Group_Child_DTO Group_Child {
            get {
                return this.Group_ChildField;
            }
            set {
                if ((object.ReferenceEquals(this.Group_ChildField, value) != true)) {
                    this.Group_ChildField = value;
                    this.RaisePropertyChanged("Group_Child");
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
        public System.Nullable<int> ID_Approval_Detail {
            get {
                return this.ID_Approval_DetailField;
            }
            set {
                if ((this.ID_Approval_DetailField.Equals(value) != true)) {
                    this.ID_Approval_DetailField = value;
                    this.RaisePropertyChanged("ID_Approval_Detail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Group_Child {
            get {
                return this.ID_Group_ChildField;
            }
            set {
                if ((this.ID_Group_ChildField.Equals(value) != true)) {
                    this.ID_Group_ChildField = value;
                    this.RaisePropertyChanged("ID_Group_Child");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Instance {
            get {
                return this.ID_InstanceField;
            }
            set {
                if ((this.ID_InstanceField.Equals(value) != true)) {
                    this.ID_InstanceField = value;
                    this.RaisePropertyChanged("ID_Instance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_WF_Timestamp {
            get {
                return this.ID_WF_TimestampField;
            }
            set {
                if ((this.ID_WF_TimestampField.Equals(value) != true)) {
                    this.ID_WF_TimestampField = value;
                    this.RaisePropertyChanged("ID_WF_Timestamp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> NotifiedByMail {
            get {
                return this.NotifiedByMailField;
            }
            set {
                if ((this.NotifiedByMailField.Equals(value) != true)) {
                    this.NotifiedByMailField = value;
                    this.RaisePropertyChanged("NotifiedByMail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> NotifiedByMailForExpired {
            get {
                return this.NotifiedByMailForExpiredField;
            }
            set {
                if ((this.NotifiedByMailForExpiredField.Equals(value) != true)) {
                    this.NotifiedByMailForExpiredField = value;
                    this.RaisePropertyChanged("NotifiedByMailForExpired");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Persisted {
            get {
                return this.PersistedField;
            }
            set {
                if ((this.PersistedField.Equals(value) != true)) {
                    this.PersistedField = value;
                    this.RaisePropertyChanged("Persisted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Start_Timestamp {
            get {
                return this.Start_TimestampField;
            }
            set {
                if ((this.Start_TimestampField.Equals(value) != true)) {
                    this.Start_TimestampField = value;
                    this.RaisePropertyChanged("Start_Timestamp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WF_Guid {
            get {
                return this.WF_GuidField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_GuidField, value) != true)) {
                    this.WF_GuidField = value;
                    this.RaisePropertyChanged("WF_Guid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] WF_Outputs {
            get {
                return this.WF_OutputsField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_OutputsField, value) != true)) {
                    this.WF_OutputsField = value;
                    this.RaisePropertyChanged("WF_Outputs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RALVIDOR.Flowster.Administrator.AdministrationService.WF_Timestamp_DTO WF_Timestamp {
            get {
                return this.WF_TimestampField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_TimestampField, value) != true)) {
                    this.WF_TimestampField = value;
                    this.RaisePropertyChanged("WF_Timestamp");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Schedule_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    [System.SerializableAttribute()]
    public class WF_Schedule_DTO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AbortedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] CompiledApprovalInfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte[] CompiledWorkflowField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> FallbackField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RALVIDOR.Flowster.Administrator.AdministrationService.Group_Child_DTO Group_ChildField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasRunField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_Group_ChildField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_WF_TimestampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> OnlyUserField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RALVIDOR.Flowster.Administrator.AdministrationService.Scheduler_Daily_DTO Scheduler_DailyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RALVIDOR.Flowster.Administrator.AdministrationService.Scheduler_Hourly_DTO Scheduler_HourlyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> Scheduler_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RALVIDOR.Flowster.Administrator.AdministrationService.Scheduler_Minutely_DTO Scheduler_MinutelyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RALVIDOR.Flowster.Administrator.AdministrationService.Scheduler_Monthly_DTO Scheduler_MonthlyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> Scheduler_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RALVIDOR.Flowster.Administrator.AdministrationService.Scheduler_Weekly_DTO Scheduler_WeeklyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RALVIDOR.Flowster.Administrator.AdministrationService.Scheduler_Yearly_DTO Scheduler_YearlyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime StartTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime SubmitedAtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.WF_Schedule_Processing_Queue_DTO> WF_Schedule_Processing_QueueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RALVIDOR.Flowster.Administrator.AdministrationService.WF_Timestamp_DTO WF_TimestampField;
        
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
        public bool Aborted {
            get {
                return this.AbortedField;
            }
            set {
                if ((this.AbortedField.Equals(value) != true)) {
                    this.AbortedField = value;
                    this.RaisePropertyChanged("Aborted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] CompiledApprovalInfo {
            get {
                return this.CompiledApprovalInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.CompiledApprovalInfoField, value) != true)) {
                    this.CompiledApprovalInfoField = value;
                    this.RaisePropertyChanged("CompiledApprovalInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] CompiledWorkflow {
            get {
                return this.CompiledWorkflowField;
            }
            set {
                if ((object.ReferenceEquals(this.CompiledWorkflowField, value) != true)) {
                    this.CompiledWorkflowField = value;
                    this.RaisePropertyChanged("CompiledWorkflow");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Fallback {
            get {
                return this.FallbackField;
            }
            set {
                if ((this.FallbackField.Equals(value) != true)) {
                    this.FallbackField = value;
                    this.RaisePropertyChanged("Fallback");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RALVIDOR.Flowster.Administrator.AdministrationService.Group_Child_DTO Group_Child {
            get {
                return this.Group_ChildField;
            }
            set {
                if ((object.ReferenceEquals(this.Group_ChildField, value) != true)) {
                    this.Group_ChildField = value;
                    this.RaisePropertyChanged("Group_Child");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasRun {
            get {
                return this.HasRunField;
            }
            set {
                if ((this.HasRunField.Equals(value) != true)) {
                    this.HasRunField = value;
                    this.RaisePropertyChanged("HasRun");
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
        public int ID_Group_Child {
            get {
                return this.ID_Group_ChildField;
            }
            set {
                if ((this.ID_Group_ChildField.Equals(value) != true)) {
                    this.ID_Group_ChildField = value;
                    this.RaisePropertyChanged("ID_Group_Child");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_WF_Timestamp {
            get {
                return this.ID_WF_TimestampField;
            }
            set {
                if ((this.ID_WF_TimestampField.Equals(value) != true)) {
                    this.ID_WF_TimestampField = value;
                    this.RaisePropertyChanged("ID_WF_Timestamp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> OnlyUser {
            get {
                return this.OnlyUserField;
            }
            set {
                if ((this.OnlyUserField.Equals(value) != true)) {
                    this.OnlyUserField = value;
                    this.RaisePropertyChanged("OnlyUser");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RALVIDOR.Flowster.Administrator.AdministrationService.Scheduler_Daily_DTO Scheduler_Daily {
            get {
                return this.Scheduler_DailyField;
            }
            set {
                if ((object.ReferenceEquals(this.Scheduler_DailyField, value) != true)) {
                    this.Scheduler_DailyField = value;
                    this.RaisePropertyChanged("Scheduler_Daily");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RALVIDOR.Flowster.Administrator.AdministrationService.Scheduler_Hourly_DTO Scheduler_Hourly {
            get {
                return this.Scheduler_HourlyField;
            }
            set {
                if ((object.ReferenceEquals(this.Scheduler_HourlyField, value) != true)) {
                    this.Scheduler_HourlyField = value;
                    this.RaisePropertyChanged("Scheduler_Hourly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Scheduler_ID {
            get {
                return this.Scheduler_IDField;
            }
            set {
                if ((this.Scheduler_IDField.Equals(value) != true)) {
                    this.Scheduler_IDField = value;
                    this.RaisePropertyChanged("Scheduler_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RALVIDOR.Flowster.Administrator.AdministrationService.Scheduler_Minutely_DTO Scheduler_Minutely {
            get {
                return this.Scheduler_MinutelyField;
            }
            set {
                if ((object.ReferenceEquals(this.Scheduler_MinutelyField, value) != true)) {
                    this.Scheduler_MinutelyField = value;
                    this.RaisePropertyChanged("Scheduler_Minutely");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RALVIDOR.Flowster.Administrator.AdministrationService.Scheduler_Monthly_DTO Scheduler_Monthly {
            get {
                return this.Scheduler_MonthlyField;
            }
            set {
                if ((object.ReferenceEquals(this.Scheduler_MonthlyField, value) != true)) {
                    this.Scheduler_MonthlyField = value;
                    this.RaisePropertyChanged("Scheduler_Monthly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Scheduler_Type {
            get {
                return this.Scheduler_TypeField;
            }
            set {
                if ((this.Scheduler_TypeField.Equals(value) != true)) {
                    this.Scheduler_TypeField = value;
                    this.RaisePropertyChanged("Scheduler_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RALVIDOR.Flowster.Administrator.AdministrationService.Scheduler_Weekly_DTO Scheduler_Weekly {
            get {
                return this.Scheduler_WeeklyField;
            }
            set {
                if ((object.ReferenceEquals(this.Scheduler_WeeklyField, value) != true)) {
                    this.Scheduler_WeeklyField = value;
                    this.RaisePropertyChanged("Scheduler_Weekly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RALVIDOR.Flowster.Administrator.AdministrationService.Scheduler_Yearly_DTO Scheduler_Yearly {
            get {
                return this.Scheduler_YearlyField;
            }
            set {
                if ((object.ReferenceEquals(this.Scheduler_YearlyField, value) != true)) {
                    this.Scheduler_YearlyField = value;
                    this.RaisePropertyChanged("Scheduler_Yearly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartTime {
            get {
                return this.StartTimeField;
            }
            set {
                if ((this.StartTimeField.Equals(value) != true)) {
                    this.StartTimeField = value;
                    this.RaisePropertyChanged("StartTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime SubmitedAt {
            get {
                return this.SubmitedAtField;
            }
            set {
                if ((this.SubmitedAtField.Equals(value) != true)) {
                    this.SubmitedAtField = value;
                    this.RaisePropertyChanged("SubmitedAt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.WF_Schedule_Processing_Queue_DTO> WF_Schedule_Processing_Queue {
            get {
                return this.WF_Schedule_Processing_QueueField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_Schedule_Processing_QueueField, value) != true)) {
                    this.WF_Schedule_Processing_QueueField = value;
                    this.RaisePropertyChanged("WF_Schedule_Processing_Queue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RALVIDOR.Flowster.Administrator.AdministrationService.WF_Timestamp_DTO WF_Timestamp {
            get {
                return this.WF_TimestampField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_TimestampField, value) != true)) {
                    this.WF_TimestampField = value;
                    this.RaisePropertyChanged("WF_Timestamp");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WF_Tracking_Item_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    [System.SerializableAttribute()]
    public class WF_Tracking_Item_DTO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RALVIDOR.Flowster.Administrator.AdministrationService.Group_Child_DTO Group_ChildField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_Group_ChildField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WF_GuidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.WF_Tracking_Item_Value_DTO> WF_Tracking_Item_ValueField;
        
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
        public RALVIDOR.Flowster.Administrator.AdministrationService.Group_Child_DTO Group_Child {
            get {
                return this.Group_ChildField;
            }
            set {
                if ((object.ReferenceEquals(this.Group_ChildField, value) != true)) {
                    this.Group_ChildField = value;
                    this.RaisePropertyChanged("Group_Child");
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
        public int ID_Group_Child {
            get {
                return this.ID_Group_ChildField;
            }
            set {
                if ((this.ID_Group_ChildField.Equals(value) != true)) {
                    this.ID_Group_ChildField = value;
                    this.RaisePropertyChanged("ID_Group_Child");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WF_Guid {
            get {
                return this.WF_GuidField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_GuidField, value) != true)) {
                    this.WF_GuidField = value;
                    this.RaisePropertyChanged("WF_Guid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.WF_Tracking_Item_Value_DTO> WF_Tracking_Item_Value {
            get {
                return this.WF_Tracking_Item_ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_Tracking_Item_ValueField, value) != true)) {
                    this.WF_Tracking_Item_ValueField = value;
                    this.RaisePropertyChanged("WF_Tracking_Item_Value");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WF_User_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    [System.SerializableAttribute()]
    public class WF_User_DTO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RALVIDOR.Flowster.Administrator.AdministrationService.Group_Child_DTO Group_ChildField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_Group_ChildField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_WF_TimestampField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RALVIDOR.Flowster.Administrator.AdministrationService.WF_Timestamp_DTO WF_TimestampField;
        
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
        public RALVIDOR.Flowster.Administrator.AdministrationService.Group_Child_DTO Group_Child {
            get {
                return this.Group_ChildField;
            }
            set {
                if ((object.ReferenceEquals(this.Group_ChildField, value) != true)) {
                    this.Group_ChildField = value;
                    this.RaisePropertyChanged("Group_Child");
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
        public int ID_Group_Child {
            get {
                return this.ID_Group_ChildField;
            }
            set {
                if ((this.ID_Group_ChildField.Equals(value) != true)) {
                    this.ID_Group_ChildField = value;
                    this.RaisePropertyChanged("ID_Group_Child");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_WF_Timestamp {
            get {
                return this.ID_WF_TimestampField;
            }
            set {
                if ((this.ID_WF_TimestampField.Equals(value) != true)) {
                    this.ID_WF_TimestampField = value;
                    this.RaisePropertyChanged("ID_WF_Timestamp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RALVIDOR.Flowster.Administrator.AdministrationService.WF_Timestamp_DTO WF_Timestamp {
            get {
                return this.WF_TimestampField;
            }
            set {
                if ((object.ReferenceEquals(this.WF_TimestampField, value) != true)) {
                    this.WF_TimestampField = value;
                    this.RaisePropertyChanged("WF_Timestamp");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Web_Service_User_DTO", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.DTO", IsReference=true)]
    [System.SerializableAttribute()]
    public class Web_Service_User_DTO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RALVIDOR.Flowster.Administrator.AdministrationService.Group_Child_DTO Group_ChildField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_Group_ChildField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ID_Web_ServiceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RALVIDOR.Flowster.Administrator.AdministrationService.Web_Service_DTO Web_ServiceField;
        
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
        public RALVIDOR.Flowster.Administrator.AdministrationService.Group_Child_DTO Group_Child {
            get {
                return this.Group_ChildField;
            }
            set {
                if ((object.ReferenceEquals(this.Group_ChildField, value) != true)) {
                    this.Group_ChildField = value;
                    this.RaisePropertyChanged("Group_Child");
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
        public int ID_Group_Child {
            get {
                return this.ID_Group_ChildField;
            }
            set {
                if ((this.ID_Group_ChildField.Equals(value) != true)) {
                    this.ID_Group_ChildField = value;
                    this.RaisePropertyChanged("ID_Group_Child");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID_Web_Service {
            get {
                return this.ID_Web_ServiceField;
            }
            set {
                if ((this.ID_Web_ServiceField.Equals(value) != true)) {
                    this.ID_Web_ServiceField = value;
                    this.RaisePropertyChanged("ID_Web_Service");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RALVIDOR.Flowster.Administrator.AdministrationService.Web_Service_DTO Web_Service {
            get {
                return this.Web_ServiceField;
            }
            set {
                if ((object.ReferenceEquals(this.Web_ServiceField, value) != true)) {
                    this.Web_ServiceField = value;
                    this.RaisePropertyChanged("Web_Service");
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
