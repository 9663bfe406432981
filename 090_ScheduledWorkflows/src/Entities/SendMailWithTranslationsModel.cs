/*
 * Plain data holder for one outgoing email: recipient, subject, content and optional extra
 * content, plus the user and workflow it concerns; UserId may be null.
 */
namespace ScheduledWorkflows.Entities
{
    public class SendMailWithTranslationsModel
    {
        public string EmailAddress { get; set; }
        public string EmailSubject { get; set; }
        public string EmailContent { get; set; }
        public int? UserId { get; set; }
        public string UserIdentifier { get; set; }
        public string UserDomain { get; set; }
        public string WorkflowName { get; set; }
        public string EmailExtraContent { get; set; }
    }
}
