namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Mail
{
    /// <summary>
    /// This class does not enforce the rules on UserId, UserIdentifier and UserDomain given below.
    /// Whoever fills it must set UserId or UserIdentifier, and must add UserDomain whenever
    /// UserIdentifier is set.
    /// </summary>
    public class SendMailWithTranslationsModel
    {
        /// <summary>
        /// Email address where the message will be send
        /// </summary>
        public string EmailAddress { get; set; }

        /// <summary>
        /// The email subject
        /// Subject will be translated
        /// </summary>
        public string EmailSubject { get; set; }

        /// <summary>
        /// The email content
        /// Content will be translated
        /// </summary>
        public string EmailContent { get; set; }

        /// <summary>
        /// The user id
        /// will be used for translation of email content
        /// must be specified if UserIdentifier is null
        /// </summary>
        public int? UserId { get; set; }

        /// <summary>
        /// The user identifier
        /// will be used for translation of email content
        /// must be specified if UserId is null
        /// </summary>
        public string UserIdentifier { get; set; }

        /// <summary>
        /// The user domain
        /// will be used for translation of email content
        /// must be specified if UserIdentifier is not null
        /// </summary>
        public string UserDomain { get; set; }

        /// <summary>
        /// The workflow name
        /// will be used for replacing parameters in @nodename@ format
        /// will be used for replacing parameters @guid@ and @guid_url@ with workflow guid
        /// </summary>
        public string WorkflowName { get; set; }

        /// <summary>
        /// Extra content that will be sent to user in order to be replaced
        /// </summary>
        public string EmailExtraContent { get; set; }
    }
}
