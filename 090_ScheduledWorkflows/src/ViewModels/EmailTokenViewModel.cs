/*
 * Carries the data for an email token request; ApprovalService.GenerateEmailTokenAsync serializes
 * it with Newtonsoft into the JSON body posted to the token endpoint.
 */
using System;

namespace ScheduledWorkflows.ViewModels
{
    public class EmailTokenViewModel
    {
        public EmailTokenViewModel(string groupChildIdentifier, string domain, int approvalId, int approvalType, DateTime expirationDate, int tenantId)
        {
            GroupChildIdentifier = groupChildIdentifier;
            Domain = domain;
            ApprovalId = approvalId;
            ApprovalType = approvalType;
            ExpirationDate = expirationDate;
            TenantId = tenantId;
        }

        /// <summary>
        /// Lets serializers create an instance and fill it through the public setters.
        /// </summary>
        public EmailTokenViewModel()
        {

        }

        public int TenantId { get; set; }

        public string GroupChildIdentifier { get; set; }

        public string Domain { get; set; }

        public int ApprovalType { get; set; }

        public int ApprovalId { get; set; }

        public DateTime ExpirationDate { get; set; }
    }
}
