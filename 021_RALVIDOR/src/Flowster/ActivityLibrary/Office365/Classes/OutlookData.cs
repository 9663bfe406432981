using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RALVIDOR.Flowster.ActivityLibrary.Office365.Classes
{
    // The Outlook REST API v1.0 resources as the activities read and send them through
    // JavaScriptSerializer (property names as the service names them; collections in "value").

    public class EmailAddress
    {
        public string Address { get; set; }

        public string Name { get; set; }
    }

    public class Recipient
    {
        public EmailAddress EmailAddress { get; set; }
    }

    public class ItemBody
    {
        public string ContentType { get; set; }

        public string Content { get; set; }
    }

    public class ContactRequest
    {
        public string GivenName { get; set; }

        public string MiddleName { get; set; }

        public string NickName { get; set; }

        public string Surname { get; set; }

        public List<EmailAddress> EmailAddresses { get; set; }

        public List<string> BusinessPhones { get; set; }

        public string JobTitle { get; set; }

        public string CompanyName { get; set; }

        public string Department { get; set; }

        public string OfficeLocation { get; set; }
    }

    public class Contact : ContactRequest
    {
        public string Id { get; set; }

        public string DisplayName { get; set; }

        public string DateTimeCreated { get; set; }

        public string Birthday { get; set; }

        public string FileAs { get; set; }

        public string Initials { get; set; }

        public string Profession { get; set; }

        public string BusinessHomePage { get; set; }

        public string AssistantName { get; set; }

        public string Manager { get; set; }
    }

    public class Contacts
    {
        public List<Contact> value { get; set; }
    }

    public class Message
    {
        public string Id { get; set; }

        public string Subject { get; set; }

        public string DateTimeReceived { get; set; }

        public Recipient From { get; set; }

        public Recipient Sender { get; set; }

        public ItemBody body { get; set; }
    }

    public class Messages
    {
        public List<Message> value { get; set; }
    }

    public class Events
    {
        public string Id { get; set; }

        public string Subject { get; set; }

        public string Start { get; set; }

        public string End { get; set; }

        public ItemBody Body { get; set; }
    }

    public class Calendar
    {
        public List<Events> value { get; set; }
    }

    public class CalendarValue
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string ChangeKey { get; set; }
    }

    public class CalendarData
    {
        public List<CalendarValue> value { get; set; }
    }

    public static class Utility
    {
        /// <summary>The text of an HTML body: every tag removed.</summary>
        public static string StripTagsRegex(string source)
        {
            return source == null ? null : Regex.Replace(source, "<.*?>", string.Empty);
        }
    }
}
