using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Classes
{
    // The items of the Domino data and mail APIs the activities read.

    /// <summary>A document of a database (api/data/documents).</summary>
    public class Document
    {
        public string UNID { get; set; }
        public string Modified { get; set; }
        public DateTime ModifiedDate { get; set; }
    }

    /// <summary>A view or folder of a database (api/data/collections).</summary>
    public class Entry
    {
        public string Title { get; set; }
        public string Link { get; set; }
        public string Modified { get; set; }
        public string UNID { get; set; }
    }

    /// <summary>A message of a mail file's inbox (api/mail/inbox).</summary>
    public class MailInfo
    {
        public string Link { get; set; }
        public string Date { get; set; }
        public string From { get; set; }
        public string Subject { get; set; }
    }

    /// <summary>One message (api/mail/messages/{unid}).</summary>
    public class MailContent
    {
        public string From { get; set; }
        public string Subject { get; set; }
        public string To { get; set; }
        public string Date { get; set; }
        public List<string> Data { get; set; }
        public List<string> ContentType { get; set; }
    }

    /// <summary>A person document of an address book.</summary>
    public class Contact
    {
        public string UNID { get; set; }
        public string Link { get; set; }
        public string FullName { get; set; }
        public string MailServer { get; set; }
        public string CompanyName { get; set; }
    }

    public class DocumentInfo
    {
        public string created { get; set; }
        public string modified { get; set; }
        public string MailServer { get; set; }
        public string ClientMachine { get; set; }
        public string ClientPlatform { get; set; }
        public string Owner { get; set; }
    }
}
