/*
 * Holds the data for an outbound voice call: the two numbers, the spoken text, its language, and
 * the TwiML URL used by the multipart call path.
 */
namespace TalveNix.Flowster.ActivityLibrary.TwilioActivities.Classes
{
    public class TwilioCall
    {
        public TwilioCall()
        {
        }

        public string Sender { get; set; }

        public string Recipient { get; set; }

        public string Message { get; set; }

        public string Language { get; set; }

        public string XmlUrl { get; set; }
    }
}
