using System;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class ActivityApprovalDetail
    {
        public int Id { get; set; }
        public string ActivityDisplayName { get; set; }
        public string ApprovedMessage { get; set; }
        public int DaysValid { get; set; }
        public string DeniedMessage { get; set; }
        public string EmailContent { get; set; }
        public bool? ExcludeInitUser { get; set; }
        public string ExpiredMessage { get; set; }
        public int? IdActivityApprovalRole { get; set; }
        public int IdGroupChildSubmittedBy { get; set; }
        public int? IdRole { get; set; }
        public string NotificationText { get; set; }
        public string NotifyUser { get; set; }
        public bool SendDefaultMails { get; set; }
        public string Status { get; set; }
        public DateTime SubmittedAt { get; set; }
        public string SubmitterEmail { get; set; }
        public string WfGuid { get; set; }
        public int? EscalationDays { get; set; }
        public string EscalationMessage { get; set; }
        public string ApprovedMailSubject { get; set; }
        public string DeniedMailSubject { get; set; }
        public string ExpiredMailSubject { get; set; }
        public string NotificationEmailSubject { get; set; }
        public bool? NotifiedByMail { get; set; }
        public bool? NotifiedByMailForExpired { get; set; }
        public string NotificationSubject { get; set; }
        public bool? NotifiedByMailForEscalation { get; set; }
        public string NotifiedSequentialUser { get; set; }
        public ActivityType? ActivityType { get; set; }
    }
}
