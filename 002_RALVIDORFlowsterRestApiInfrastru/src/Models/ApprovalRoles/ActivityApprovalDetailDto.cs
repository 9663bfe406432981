/*
 * Carries one activity approval detail between the data layer and the API. One constructor leaves
 * every value at its default for a caller or deserializer to fill. The other copies every property
 * across from an ActivityApprovalDetail entity. Nothing is validated or transformed on the way, so
 * nullable entity values stay null and SubmittedAt keeps whatever DateTime kind the entity gave
 * it.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System;


namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles
{
    public class ActivityApprovalDetailDto
    {
        /// <summary>
        /// The initializer runs before either constructor body. An object built with the
        /// parameterless constructor therefore sends default mails unless told otherwise, while the
        /// copying constructor replaces the value with the entity's own.
        /// </summary>
        public bool SendDefaultMails { get; set; } = true;

        public ActivityApprovalDetailDto()
        {}

        /// <summary>
        /// A null entity throws NullReferenceException on the first read, before any property is
        /// set. Each property is assigned by hand here, so a new property on this class stays at
        /// its default until a matching line is added.
        /// </summary>
        public ActivityApprovalDetailDto(ActivityApprovalDetail dbApprovalDetail)
        {
            Id = dbApprovalDetail.Id;
            WfGuid = dbApprovalDetail.WfGuid;
            IdGroupChildSubmittedBy = dbApprovalDetail.IdGroupChildSubmittedBy;
            IdRole = dbApprovalDetail.IdRole;
            SubmittedAt = dbApprovalDetail.SubmittedAt;
            SubmitterEmail = dbApprovalDetail.SubmitterEmail;
            DaysValid = dbApprovalDetail.DaysValid;
            Status = dbApprovalDetail.Status;
            EmailContent = dbApprovalDetail.EmailContent;
            IdActivityApprovalRole = dbApprovalDetail.IdActivityApprovalRole;
            ActivityDisplayName = dbApprovalDetail.ActivityDisplayName;
            ExcludeInitUser = dbApprovalDetail.ExcludeInitUser;
            NotifyUser = dbApprovalDetail.NotifyUser;
            ApprovedMessage = dbApprovalDetail.ApprovedMessage;
            DeniedMessage = dbApprovalDetail.DeniedMessage;
            ExpiredMessage = dbApprovalDetail.ExpiredMessage;
            EscalationDays = dbApprovalDetail.EscalationDays;
            SendDefaultMails = dbApprovalDetail.SendDefaultMails;
            EscalationMessage = dbApprovalDetail.EscalationMessage;
            NotifiedSequentialUser = dbApprovalDetail.NotifiedSequentialUser;
            ApprovedMailSubject = dbApprovalDetail.ApprovedMailSubject;
            DeniedMailSubject = dbApprovalDetail.DeniedMailSubject;
            ExpiredMailSubject = dbApprovalDetail.ExpiredMailSubject;
            NotificationEmailSubject = dbApprovalDetail.NotificationEmailSubject;
            NotifiedByMail = dbApprovalDetail.NotifiedByMail;
            NotifiedByMailForExpired = dbApprovalDetail.NotifiedByMailForExpired;
        }



        public int Id { get; set; }

        public string WfGuid { get; set; }

        public int IdGroupChildSubmittedBy { get; set; }

        public int? IdRole { get; set; }

        public DateTime SubmittedAt { get; set; }

        public string SubmitterEmail { get; set; }

        public int DaysValid { get; set; }

        /// <summary>
        /// Kept as raw text rather than parsed into an enum, so any string the entity stores passes
        /// through unchanged.
        /// </summary>
        public string Status { get; set; }

        public string EmailContent { get; set; }

        public int? IdActivityApprovalRole { get; set; }

        public string ActivityDisplayName { get; set; }

        public bool? ExcludeInitUser { get; set; }

        public string NotifyUser { get; set; }

        public string ApprovedMessage { get; set; }

        public string DeniedMessage { get; set; }

        public string ExpiredMessage { get; set; }

        public int? EscalationDays { get; set; }

        public string NotifiedSequentialUser { get; set; }

        public string EscalationMessage { get; set; }
        public string NotificationEmailSubject { get; set; }

        public string ApprovedMailSubject { get; set; }
        public string DeniedMailSubject { get; set; }
        public string ExpiredMailSubject { get; set; }

        public bool? NotifiedByMail { get; set; }
        public bool? NotifiedByMailForExpired { get; set; }

    }
}
