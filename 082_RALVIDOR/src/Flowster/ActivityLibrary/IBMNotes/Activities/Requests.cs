using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Activities
{
    // The request halves of the partial activities: each reads the Domino data or mail API of the
    // connection's database and turns the JSON answer into the items the activity lists.

    public sealed partial class GetMails
    {
        /// <summary>The messages of the mail file's inbox (api/mail/inbox).</summary>
        private List<MailInfo> MakeRequest(DominoConnection connection)
        {
            return connection.GetJson("api/mail/inbox").Select(x => new MailInfo
            {
                Link = (string)x["href"] ?? (string)x["@href"],
                Date = (string)x["date"],
                From = (string)x["from"],
                Subject = (string)x["subject"]
            }).ToList();
        }
    }

    public sealed partial class GetEntries
    {
        /// <summary>The views and folders of the database (api/data/collections).</summary>
        private List<Entry> MakeRequest(DominoConnection connection)
        {
            return connection.GetJson("api/data/collections").Select(x => new Entry
            {
                Title = (string)x["@title"],
                Link = (string)x["@href"],
                Modified = (string)x["@modified"],
                UNID = (string)x["@unid"]
            }).ToList();
        }
    }

    public sealed partial class GetDocuments
    {
        /// <summary>The documents of the database (api/data/documents).</summary>
        private List<Document> MakeRequest(DominoConnection connection)
        {
            return DocumentList.Read(connection);
        }
    }

    public sealed partial class CreateDocument
    {
        /// <summary>The documents of the database, read after the new one was posted.</summary>
        private IEnumerable<Document> MakeRequestGetDocuments(DominoConnection connection)
        {
            return DocumentList.Read(connection);
        }
    }

    public sealed partial class GetContactsByUNID
    {
        /// <summary>
        /// Reads the person document with the UNID (api/data/documents/unid/{unid}) and sets the
        /// outputs from it; Status tells whether it was found.
        /// </summary>
        private List<Contact> MakeRequest(DominoConnection connection, System.Activities.NativeActivityContext context)
        {
            JToken answer = connection.GetJson("api/data/documents/unid/" + UNID.Get(context));
            List<Contact> contacts = (answer is JArray ? answer.Children().ToList() : new List<JToken> { answer }).Select(x => new Contact
            {
                UNID = (string)x["@unid"],
                Link = (string)x["@href"],
                FullName = (string)x["FullName"],
                MailServer = (string)x["MailServer"],
                CompanyName = (string)x["CompanyName"]
            }).ToList();

            Servers.Set(context, contacts.Select(x => x.MailServer).ToList());
            Users.Set(context, contacts.Select(x => x.FullName).ToList());
            UNIDS.Set(context, contacts.Select(x => x.UNID).ToList());
            CompanyName.Set(context, contacts.Select(x => x.CompanyName).ToList());
            Hrefs.Set(context, contacts.Select(x => x.Link).ToList());
            Status.Set(context, contacts.Count > 0);
            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
            {
                foreach (Contact contact in contacts)
                {
                    TrackData("User", contact.FullName, context);
                    TrackData("UNID", contact.UNID, context);
                }
            }
            return contacts;
        }
    }

    internal static class DocumentList
    {
        internal static List<Document> Read(DominoConnection connection)
        {
            return connection.GetJson("api/data/documents").Select(x => new Document
            {
                UNID = (string)x["@unid"],
                Modified = (string)x["@modified"],
                ModifiedDate = DateTime.Parse((string)x["@modified"], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind)
            }).ToList();
        }
    }
}
