using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.DTO
{
    /// <summary>
    /// Row of the Activity_Approval_Detail table (columns and relations as in the tenant model of FsTenantInit).
    /// </summary>
    [DataContract(IsReference = true)]
    public class Activity_Approval_Detail_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string ActivityDisplayName { get; set; }
        [DataMember]
        public string ApprovedMessage { get; set; }
        [DataMember]
        public int DaysValid { get; set; }
        [DataMember]
        public string DeniedMessage { get; set; }
        [DataMember]
        public string EmailContent { get; set; }
        [DataMember]
        public Nullable<bool> ExcludeInitUser { get; set; }
        [DataMember]
        public string ExpiredMessage { get; set; }
        [DataMember]
        public Nullable<int> ID_ActivityApprovalRole { get; set; }
        [DataMember]
        public int ID_Group_Child_SubmittedBy { get; set; }
        [DataMember]
        public Nullable<int> ID_Role { get; set; }
        [DataMember]
        public string NotificationText { get; set; }
        [DataMember]
        public string NotifyUser { get; set; }
        [DataMember]
        public bool SendDefaultMails { get; set; }
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public System.DateTime SubmittedAt { get; set; }
        [DataMember]
        public string SubmitterEmail { get; set; }
        [DataMember]
        public string WF_Guid { get; set; }
    }
}
