/*
 * Defines a workflow activity that finds one Office365 contact by email address. Execute reads a
 * Connection from its argument and passes it to MakeRequest, which downloads the contacts as JSON
 * with basic network credentials and deserializes them. Execute then scans the contacts for the
 * first one holding the requested address. It records a text summary through TrackData and sets
 * OutputContact. If no contact matches, or an error is swallowed, it records a message instead.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;
using System.ComponentModel.Design;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Office365.Activities
{
    /// <summary>
    /// Workflow activity listed in the toolbox under the Office365 tree. Execute relies on Enabled,
    /// StopOnError and TrackData from RALVIDORActivityBase.
    /// </summary>
    [Designer(typeof(Designers.FindContactDesigner))]
    [DisplayName("Find Contact")]
    [CustomDescription("Find Contact by Email Address")]
    [ActivityTreePath("Flowster Solutions/Cloud/Office365")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
    [ShowInToolbox(true)]
    public sealed class FindContact : RALVIDORActivityBase
    {
        public FindContact()
        {
        }

        /// <summary>
        /// Must hold a Connection at run time: Execute casts the value directly, so any other
        /// object makes the cast throw into the catch block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Offce365 connection")]
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;
        }

        /// <summary>
        /// Compared with string ==, so a match must be exact and case-sensitive; a null value
        /// matches nothing, because null addresses are filtered out first.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("ContactEmailAddress")]
        [Description("Contact Email address")]
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ContactAddress
        {
            get;
            set;
        }

        /// <summary>
        /// Stays unset when no contact matches or when an error is caught without StopOnError.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output contact")]
        [Description("Output the contact found Type:Contact")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Contact> OutputContact
        {
            get;
            set;
        }

        /// <summary>
        /// Fetches requestUrl and deserializes the JSON body into T. Callers pass a List type,
        /// because a single-object reply is wrapped in brackets below, so they always read element
        /// 0.
        /// </summary>
        private static T MakeRequest<T>(String requestUrl, RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Connection connection)
        {
            try
            {
                var request = WebRequest.Create(requestUrl) as HttpWebRequest;
                // The password is stored encrypted on the Connection and is decrypted with
                // TripleDES for each request.
                request.Credentials = new NetworkCredential(connection.Username, Decrypt.TripleDES((string)connection.EncryptedPassword, RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Globals.lsb)));
                using (var response = request.GetResponse() as HttpWebResponse)
                {
                    // GetResponse already throws WebException for 4xx/5xx replies, so this line
                    // only rejects other non-200 codes that reach it.
                    if (response.StatusCode != HttpStatusCode.OK)
                        throw new Exception(String.Format("Server error (HTTP {0}: {1}).",
                        response.StatusCode,
                        response.StatusDescription));

                    var reader = new System.IO.StreamReader(response.GetResponseStream());
                    String contents = reader.ReadToEnd();
                    // IndexOf returns 0 only when the first character is '['. A reply such as
                    // {"value":[...]} (or one with leading whitespace) becomes [{"value":[...]}],
                    // which a List<T> can deserialize.
                    if (contents.IndexOf("[") != 0)
                    {
                        contents = "[" + contents + "]";
                    }
                    JavaScriptSerializer js = new JavaScriptSerializer();
                    T objText = js.Deserialize<T>(contents);
                    return objText;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is stored as text, so only the exact "Yes" string runs the activity;
            // anything else makes Execute do nothing.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The contacts request below yields a one-element list, and its value holds
                    // the contacts. If the list were empty, FirstOrDefault would return null and
                    // the .value access would throw into the catch block.
                    var connect = (RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Connection)connection.Get(context);

                    //Get all Contacts
                    var contactList = MakeRequest<System.Collections.Generic.List<RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Contacts>>("https://outlook.office365.com/api/v1.0/me/contacts", connect).FirstOrDefault().value;

                    RALVIDOR.Flowster.ActivityLibrary.Office365.Classes.Contact outputContact = null;

                    // The first contact that has any matching address wins; break stops the scan,
                    // so later duplicates are ignored.
                    foreach (var contact in contactList)
                    {
                        //Find contact by email address
                        if(contact.EmailAddresses !=null && contact.EmailAddresses.Any(a=> a!=null && a.Address !=null && a.Address == ContactAddress.Get(context)))
                        {
                            // The Email field shows the contact's first address, which may differ
                            // from the matched one when the contact has several.
                            String contactResult = $"Display Name: {contact.DisplayName}, Given Name: {contact.GivenName}, NickName: {contact.NickName}, DateTimeCreated: {contact.DateTimeCreated}, Birthday: {contact.Birthday}, FileAs: {contact.FileAs}, Initials: {contact.Initials}, JobTitle: {contact.JobTitle}, CompanyName: {contact.CompanyName}, Department: {contact.Department}, OfficeLocation: {contact.OfficeLocation}, Profession: {contact.Profession}, BusinessHomePage: {contact.BusinessHomePage}, AssistantName: {contact.AssistantName}, Manager: {contact.Manager}, Message ID: {contact.Id}, Email: {contact.EmailAddresses.FirstOrDefault().Address}";
                            outputContact = contact;
                            TrackData("", $"{contactResult}", context);
                            break;
                        }
                    }

                    // With no match, OutputContact is left unset and only a tracking message is
                    // written.
                    if(outputContact !=null)
                    {
                        OutputContact.Set(context, outputContact);
                    }
                    else
                    {
                        TrackData("", "Contact cannot be found", context);
                    }
                    
                }
                catch (Exception ex)
                {
                    // The inner exception is appended in full (ToString includes its stack trace)
                    // when it has text.
                    var errorString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", $"{errorString}", context);
                    // With StopOnError other than "Yes", the error is only tracked and the
                    // workflow continues with no output set.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorString);
                    }
                }
            }
        }
    }
}
