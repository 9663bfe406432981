// The data contracts this reference shares with the Administration reference are built once, there.
using RALVIDOR.Flowster.Administrator.AdministrationService;

namespace RALVIDOR.Flowster.Administrator.ExecutionController {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowSchedule", Namespace="http://schemas.datacontract.org/2004/07/RALVIDOR.Flowster.ExecutionControllerWinS" +
        "ervice.Classes")]
    public class WorkflowSchedule : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayNameUserField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DomainField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FallbackField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FileNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int GroupChildField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdWFField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdWorkflowScheduledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Id_wf_versionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdentifierField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> OnlyUserViewField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RepeatAfterHourField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RepeatAfterMinuteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RepeatAfterMonthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> RepeatDayFrWeekField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> RepeatDayMWeekField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> RepeatDaySaWeekField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> RepeatDaySuWeekField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> RepeatDayTWeekField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> RepeatDayThWeekField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> RepeatDayWWeekField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RepeatEachDailyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> RepeatEachHourField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> RepeatEachMinuteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> RepeatEachMonthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RepeatEachWeekField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int RepeatEachYearlyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> SchedulerIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> SchedulerTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> StartHourField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime StartMinuteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime StartMonthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime StartTimeDailyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime StartTimeYearlyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime StartWeekField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> StopAfterDailyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> StopAfterHourField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> StopAfterMinuteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> StopAfterMonthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> StopAfterYearlyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> StopDailyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> StopNeverDailyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> StopNeverHourField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> StopNeverMinuteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> StopNeverMonthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> StopNeverYearlyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> StopOnHourField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> StopOnMinuteField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> StopOnMonthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> StopOnYearlyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime StopYearlyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> Stop_AfterWeekField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> Stop_neverWeekField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> Stop_onWeekField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> SubmitedAtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TimestampWFField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeField;
        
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
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                if ((object.ReferenceEquals(this.CommentField, value) != true)) {
                    this.CommentField = value;
                    this.RaisePropertyChanged("Comment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayName {
            get {
                return this.DisplayNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayNameField, value) != true)) {
                    this.DisplayNameField = value;
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayNameUser {
            get {
                return this.DisplayNameUserField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayNameUserField, value) != true)) {
                    this.DisplayNameUserField = value;
                    this.RaisePropertyChanged("DisplayNameUser");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Domain {
            get {
                return this.DomainField;
            }
            set {
                if ((object.ReferenceEquals(this.DomainField, value) != true)) {
                    this.DomainField = value;
                    this.RaisePropertyChanged("Domain");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Fallback {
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
        public string FileName {
            get {
                return this.FileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FileNameField, value) != true)) {
                    this.FileNameField = value;
                    this.RaisePropertyChanged("FileName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int GroupChild {
            get {
                return this.GroupChildField;
            }
            set {
                if ((this.GroupChildField.Equals(value) != true)) {
                    this.GroupChildField = value;
                    this.RaisePropertyChanged("GroupChild");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdWF {
            get {
                return this.IdWFField;
            }
            set {
                if ((this.IdWFField.Equals(value) != true)) {
                    this.IdWFField = value;
                    this.RaisePropertyChanged("IdWF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IdWorkflowScheduled {
            get {
                return this.IdWorkflowScheduledField;
            }
            set {
                if ((this.IdWorkflowScheduledField.Equals(value) != true)) {
                    this.IdWorkflowScheduledField = value;
                    this.RaisePropertyChanged("IdWorkflowScheduled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Id_wf_version {
            get {
                return this.Id_wf_versionField;
            }
            set {
                if ((this.Id_wf_versionField.Equals(value) != true)) {
                    this.Id_wf_versionField = value;
                    this.RaisePropertyChanged("Id_wf_version");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Identifier {
            get {
                return this.IdentifierField;
            }
            set {
                if ((object.ReferenceEquals(this.IdentifierField, value) != true)) {
                    this.IdentifierField = value;
                    this.RaisePropertyChanged("Identifier");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> OnlyUserView {
            get {
                return this.OnlyUserViewField;
            }
            set {
                if ((this.OnlyUserViewField.Equals(value) != true)) {
                    this.OnlyUserViewField = value;
                    this.RaisePropertyChanged("OnlyUserView");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RepeatAfterHour {
            get {
                return this.RepeatAfterHourField;
            }
            set {
                if ((this.RepeatAfterHourField.Equals(value) != true)) {
                    this.RepeatAfterHourField = value;
                    this.RaisePropertyChanged("RepeatAfterHour");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RepeatAfterMinute {
            get {
                return this.RepeatAfterMinuteField;
            }
            set {
                if ((this.RepeatAfterMinuteField.Equals(value) != true)) {
                    this.RepeatAfterMinuteField = value;
                    this.RaisePropertyChanged("RepeatAfterMinute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RepeatAfterMonth {
            get {
                return this.RepeatAfterMonthField;
            }
            set {
                if ((this.RepeatAfterMonthField.Equals(value) != true)) {
                    this.RepeatAfterMonthField = value;
                    this.RaisePropertyChanged("RepeatAfterMonth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> RepeatDayFrWeek {
            get {
                return this.RepeatDayFrWeekField;
            }
            set {
                if ((this.RepeatDayFrWeekField.Equals(value) != true)) {
                    this.RepeatDayFrWeekField = value;
                    this.RaisePropertyChanged("RepeatDayFrWeek");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> RepeatDayMWeek {
            get {
                return this.RepeatDayMWeekField;
            }
            set {
                if ((this.RepeatDayMWeekField.Equals(value) != true)) {
                    this.RepeatDayMWeekField = value;
                    this.RaisePropertyChanged("RepeatDayMWeek");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> RepeatDaySaWeek {
            get {
                return this.RepeatDaySaWeekField;
            }
            set {
                if ((this.RepeatDaySaWeekField.Equals(value) != true)) {
                    this.RepeatDaySaWeekField = value;
                    this.RaisePropertyChanged("RepeatDaySaWeek");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> RepeatDaySuWeek {
            get {
                return this.RepeatDaySuWeekField;
            }
            set {
                if ((this.RepeatDaySuWeekField.Equals(value) != true)) {
                    this.RepeatDaySuWeekField = value;
                    this.RaisePropertyChanged("RepeatDaySuWeek");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> RepeatDayTWeek {
            get {
                return this.RepeatDayTWeekField;
            }
            set {
                if ((this.RepeatDayTWeekField.Equals(value) != true)) {
                    this.RepeatDayTWeekField = value;
                    this.RaisePropertyChanged("RepeatDayTWeek");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> RepeatDayThWeek {
            get {
                return this.RepeatDayThWeekField;
            }
            set {
                if ((this.RepeatDayThWeekField.Equals(value) != true)) {
                    this.RepeatDayThWeekField = value;
                    this.RaisePropertyChanged("RepeatDayThWeek");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> RepeatDayWWeek {
            get {
                return this.RepeatDayWWeekField;
            }
            set {
                if ((this.RepeatDayWWeekField.Equals(value) != true)) {
                    this.RepeatDayWWeekField = value;
                    this.RaisePropertyChanged("RepeatDayWWeek");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RepeatEachDaily {
            get {
                return this.RepeatEachDailyField;
            }
            set {
                if ((this.RepeatEachDailyField.Equals(value) != true)) {
                    this.RepeatEachDailyField = value;
                    this.RaisePropertyChanged("RepeatEachDaily");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> RepeatEachHour {
            get {
                return this.RepeatEachHourField;
            }
            set {
                if ((this.RepeatEachHourField.Equals(value) != true)) {
                    this.RepeatEachHourField = value;
                    this.RaisePropertyChanged("RepeatEachHour");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> RepeatEachMinute {
            get {
                return this.RepeatEachMinuteField;
            }
            set {
                if ((this.RepeatEachMinuteField.Equals(value) != true)) {
                    this.RepeatEachMinuteField = value;
                    this.RaisePropertyChanged("RepeatEachMinute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> RepeatEachMonth {
            get {
                return this.RepeatEachMonthField;
            }
            set {
                if ((this.RepeatEachMonthField.Equals(value) != true)) {
                    this.RepeatEachMonthField = value;
                    this.RaisePropertyChanged("RepeatEachMonth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RepeatEachWeek {
            get {
                return this.RepeatEachWeekField;
            }
            set {
                if ((this.RepeatEachWeekField.Equals(value) != true)) {
                    this.RepeatEachWeekField = value;
                    this.RaisePropertyChanged("RepeatEachWeek");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RepeatEachYearly {
            get {
                return this.RepeatEachYearlyField;
            }
            set {
                if ((this.RepeatEachYearlyField.Equals(value) != true)) {
                    this.RepeatEachYearlyField = value;
                    this.RaisePropertyChanged("RepeatEachYearly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> SchedulerID {
            get {
                return this.SchedulerIDField;
            }
            set {
                if ((this.SchedulerIDField.Equals(value) != true)) {
                    this.SchedulerIDField = value;
                    this.RaisePropertyChanged("SchedulerID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> SchedulerType {
            get {
                return this.SchedulerTypeField;
            }
            set {
                if ((this.SchedulerTypeField.Equals(value) != true)) {
                    this.SchedulerTypeField = value;
                    this.RaisePropertyChanged("SchedulerType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> StartHour {
            get {
                return this.StartHourField;
            }
            set {
                if ((this.StartHourField.Equals(value) != true)) {
                    this.StartHourField = value;
                    this.RaisePropertyChanged("StartHour");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartMinute {
            get {
                return this.StartMinuteField;
            }
            set {
                if ((this.StartMinuteField.Equals(value) != true)) {
                    this.StartMinuteField = value;
                    this.RaisePropertyChanged("StartMinute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartMonth {
            get {
                return this.StartMonthField;
            }
            set {
                if ((this.StartMonthField.Equals(value) != true)) {
                    this.StartMonthField = value;
                    this.RaisePropertyChanged("StartMonth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartTimeDaily {
            get {
                return this.StartTimeDailyField;
            }
            set {
                if ((this.StartTimeDailyField.Equals(value) != true)) {
                    this.StartTimeDailyField = value;
                    this.RaisePropertyChanged("StartTimeDaily");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartTimeYearly {
            get {
                return this.StartTimeYearlyField;
            }
            set {
                if ((this.StartTimeYearlyField.Equals(value) != true)) {
                    this.StartTimeYearlyField = value;
                    this.RaisePropertyChanged("StartTimeYearly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartWeek {
            get {
                return this.StartWeekField;
            }
            set {
                if ((this.StartWeekField.Equals(value) != true)) {
                    this.StartWeekField = value;
                    this.RaisePropertyChanged("StartWeek");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> StopAfterDaily {
            get {
                return this.StopAfterDailyField;
            }
            set {
                if ((this.StopAfterDailyField.Equals(value) != true)) {
                    this.StopAfterDailyField = value;
                    this.RaisePropertyChanged("StopAfterDaily");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> StopAfterHour {
            get {
                return this.StopAfterHourField;
            }
            set {
                if ((this.StopAfterHourField.Equals(value) != true)) {
                    this.StopAfterHourField = value;
                    this.RaisePropertyChanged("StopAfterHour");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> StopAfterMinute {
            get {
                return this.StopAfterMinuteField;
            }
            set {
                if ((this.StopAfterMinuteField.Equals(value) != true)) {
                    this.StopAfterMinuteField = value;
                    this.RaisePropertyChanged("StopAfterMinute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> StopAfterMonth {
            get {
                return this.StopAfterMonthField;
            }
            set {
                if ((this.StopAfterMonthField.Equals(value) != true)) {
                    this.StopAfterMonthField = value;
                    this.RaisePropertyChanged("StopAfterMonth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> StopAfterYearly {
            get {
                return this.StopAfterYearlyField;
            }
            set {
                if ((this.StopAfterYearlyField.Equals(value) != true)) {
                    this.StopAfterYearlyField = value;
                    this.RaisePropertyChanged("StopAfterYearly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> StopDaily {
            get {
                return this.StopDailyField;
            }
            set {
                if ((this.StopDailyField.Equals(value) != true)) {
                    this.StopDailyField = value;
                    this.RaisePropertyChanged("StopDaily");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> StopNeverDaily {
            get {
                return this.StopNeverDailyField;
            }
            set {
                if ((this.StopNeverDailyField.Equals(value) != true)) {
                    this.StopNeverDailyField = value;
                    this.RaisePropertyChanged("StopNeverDaily");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> StopNeverHour {
            get {
                return this.StopNeverHourField;
            }
            set {
                if ((this.StopNeverHourField.Equals(value) != true)) {
                    this.StopNeverHourField = value;
                    this.RaisePropertyChanged("StopNeverHour");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> StopNeverMinute {
            get {
                return this.StopNeverMinuteField;
            }
            set {
                if ((this.StopNeverMinuteField.Equals(value) != true)) {
                    this.StopNeverMinuteField = value;
                    this.RaisePropertyChanged("StopNeverMinute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> StopNeverMonth {
            get {
                return this.StopNeverMonthField;
            }
            set {
                if ((this.StopNeverMonthField.Equals(value) != true)) {
                    this.StopNeverMonthField = value;
                    this.RaisePropertyChanged("StopNeverMonth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> StopNeverYearly {
            get {
                return this.StopNeverYearlyField;
            }
            set {
                if ((this.StopNeverYearlyField.Equals(value) != true)) {
                    this.StopNeverYearlyField = value;
                    this.RaisePropertyChanged("StopNeverYearly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> StopOnHour {
            get {
                return this.StopOnHourField;
            }
            set {
                if ((this.StopOnHourField.Equals(value) != true)) {
                    this.StopOnHourField = value;
                    this.RaisePropertyChanged("StopOnHour");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> StopOnMinute {
            get {
                return this.StopOnMinuteField;
            }
            set {
                if ((this.StopOnMinuteField.Equals(value) != true)) {
                    this.StopOnMinuteField = value;
                    this.RaisePropertyChanged("StopOnMinute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> StopOnMonth {
            get {
                return this.StopOnMonthField;
            }
            set {
                if ((this.StopOnMonthField.Equals(value) != true)) {
                    this.StopOnMonthField = value;
                    this.RaisePropertyChanged("StopOnMonth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> StopOnYearly {
            get {
                return this.StopOnYearlyField;
            }
            set {
                if ((this.StopOnYearlyField.Equals(value) != true)) {
                    this.StopOnYearlyField = value;
                    this.RaisePropertyChanged("StopOnYearly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StopYearly {
            get {
                return this.StopYearlyField;
            }
            set {
                if ((this.StopYearlyField.Equals(value) != true)) {
                    this.StopYearlyField = value;
                    this.RaisePropertyChanged("StopYearly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Stop_AfterWeek {
            get {
                return this.Stop_AfterWeekField;
            }
            set {
                if ((this.Stop_AfterWeekField.Equals(value) != true)) {
                    this.Stop_AfterWeekField = value;
                    this.RaisePropertyChanged("Stop_AfterWeek");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> Stop_neverWeek {
            get {
                return this.Stop_neverWeekField;
            }
            set {
                if ((this.Stop_neverWeekField.Equals(value) != true)) {
                    this.Stop_neverWeekField = value;
                    this.RaisePropertyChanged("Stop_neverWeek");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Stop_onWeek {
            get {
                return this.Stop_onWeekField;
            }
            set {
                if ((this.Stop_onWeekField.Equals(value) != true)) {
                    this.Stop_onWeekField = value;
                    this.RaisePropertyChanged("Stop_onWeek");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> SubmitedAt {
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
        public System.DateTime TimestampWF {
            get {
                return this.TimestampWFField;
            }
            set {
                if ((this.TimestampWFField.Equals(value) != true)) {
                    this.TimestampWFField = value;
                    this.RaisePropertyChanged("TimestampWF");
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
