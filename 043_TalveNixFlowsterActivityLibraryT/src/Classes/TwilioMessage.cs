/*
 * Holds the data for an SMS or WhatsApp message, which both message paths in TwilioHandler read.
 */
namespace TalveNix.Flowster.ActivityLibrary.TwilioActivities.Classes
{
    public class TwilioMessage
    {
        public TwilioMessage()
        {
        }
        public TwilioMessage(bool? isWhatsapp)
        {
            // Any non-null value, including false, turns WhatsApp on. Only null, or the
            // parameterless constructor, leaves it off.
            if (isWhatsapp != null)
                IsWhatsApp = true;
            else
                IsWhatsApp = false;
        }

        public string Sender { get; set; }

        public string Recipient { get; set; }

        public string Message { get; set; }

        public string MediaUrl{ get; set; }

        //https://www.twilio.com/message/WhatsApp
        public bool IsWhatsApp { get; set; }
    }
}
