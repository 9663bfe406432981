/*
 * Updates an Office 365 contact through the Outlook REST endpoint as a workflow activity. Execute
 * reads the connection and an input Contact, then builds a ContactRequest in which each non-null
 * argument replaces the contact's field and each null argument keeps the existing value. It passes
 * that request and the contact Id to MakeRequest, which sends a JSON PATCH using a
 * NetworkCredential built from the connection's username and decrypted password, and parses the
 * reply into a list. Each returned contact is logged through TrackData, and the first becomes
 * OutputContact. Failures are logged and rethrown only when StopOnError is Yes, and nothing runs
 * unless Enabled is Yes.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using RALVIDOR.Flowster.ActivityLibrary.Office365.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Office365.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Office365.Activities
{
    /// <summary>
    /// Registered in the designer toolbox under the Office365 path; all behaviour is in Execute,
    /// where the inherited Enabled and StopOnError values decide whether it runs and whether
    /// failures stop the workflow.
    /// </summary>
    [DisplayName("Update Contact")]
    [CustomDescription("Update a contact for a specified Office365 Account")]
    [ActivityTreePath("Flowster Solutions/Cloud/Office365")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [Designer(typeof(GetContactsDesigner))]
    [ShowInToolbox(true)]
    public sealed class UpdateContact : RALVIDORActivityBase
    {
        public UpdateContact()
        {
        }
        /// <summary>
        /// Held as object and cast to Connection in Execute; a value of another type throws there,
        /// and the catch block reports it like any other failure.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Offce365 connection")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Held as object so any variable can be bound; Execute only proceeds when the runtime
        /// value is a Contact, and otherwise logs that no contact was found.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Input Contact")]
        [Description("Input Contact Type:Contact")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> ContactInput { get; set; }

        /// <summary>
        /// Each optional string argument overrides the matching field of the input contact when it
        /// evaluates to non-null; an empty string is not null, so it replaces the field with an
        /// empty value.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Surname")]
        [Description("Contact Surname")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Surname { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("GivenName")]
        [Description("Contact Given Name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GivenName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("MiddleName")]
        [Description("Contact MiddleName ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MiddleName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("MiddleName")]
        [Description("Contact NickName ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NickName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("EmailAddress")]
        [Description("Contact EmailAddress ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> EmailAddress { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("BusinessPhone")]
        [Description("Contact BusinessPhone")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> BusinessPhones { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Job Title")]
        [Description("Contact JobTitle ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> JobTitle { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Company Name")]
        [Description("Contact CompanyName ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CompanyName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Department")]
        [Description("Contact Department ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Department { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("OfficeLocation")]
        [Description("Contact OfficeLocation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> OfficeLocation { get; set; }

        /// <summary>
        /// Receives the first contact parsed from the service reply, or null when the reply yields
        /// an empty list.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output contact")]
        [Description("Output the updated contact. Type:ContactRequest")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<ContactRequest> OutputContact { get; set; }

        /// <summary>
        /// Sends contact as the JSON body of a PATCH to requestUrl and parses the reply as T;
        /// callers pass a list type because the reply is wrapped in brackets before deserializing.
        /// </summary>
        private static T MakeRequest<T>(string requestUrl, Connection connection, ContactRequest contact)
        {
            try
            {
                var httpWebRequest = WebRequest.Create(requestUrl) as HttpWebRequest;
                httpWebRequest.Method = "PATCH";
                httpWebRequest.ContentType = "application/json";
                // Method, content type and credentials must all be set before GetRequestStream,
                // because HttpWebRequest rejects changes to them once the request stream has been
                // obtained.
                httpWebRequest.Credentials = new NetworkCredential(connection.Username,
                    Decrypt.TripleDES((String)connection.EncryptedPassword, Globals.GetString(Globals.lsb))); ;


                //Send the message
                var dataStream = httpWebRequest.GetRequestStream();
                var serializer = new JavaScriptSerializer();
                var json = serializer.Serialize(contact);
                var byteArray = Encoding.ASCII.GetBytes(json);
                // Writing json.Length bytes covers the whole of byteArray because ASCII encoding
                // produces one byte per character.
                dataStream.Write(byteArray, 0, json.Length);
                dataStream.Close();


                using (var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    // Any status other than 200, including other success codes such as 204, is
                    // turned into an exception here.
                    if (httpResponse.StatusCode != HttpStatusCode.OK)
                    {
                        throw new Exception(
                            $"Server error (HTTP {httpResponse.StatusCode}: {httpResponse.StatusDescription}).");
                    }

                    var result = new StreamReader(httpResponse.GetResponseStream()).ReadToEnd();
                    // A reply that does not start with '[' is wrapped, so a single object such as
                    // {"Id":"x"} becomes [{"Id":"x"}] and deserializes into a one-element list.
                    if (result.IndexOf("[") != 0)
                        result = "[" + result + "]";
                    var s = new JavaScriptSerializer();
                    var data = s.Deserialize<T>(result);
                    return data;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than Yes makes the activity do nothing at all, including
            // leaving the output unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var accountConnection = (Connection)connection.Get(context);


                    if (ContactInput.Get(context) is Contact)
                    {
                        var inContact = (Contact)ContactInput.Get(context);
                        var contactRequest = new ContactRequest();

                        // The phone list always holds exactly one entry, the argument's value, and
                        // does not fall back to the input contact's phones.
                        contactRequest.BusinessPhones = new List<string>() { BusinessPhones.Get(context) };
                        contactRequest.CompanyName = CompanyName.Get(context) ?? inContact.CompanyName;
                        contactRequest.Department = Department.Get(context) ?? inContact.Department;
                        // The email falls back to the input contact's first address, or to null
                        // when it has none; the Name is always sent as empty.
                        contactRequest.EmailAddresses = new List<EmailAddress>()
                        { new EmailAddress() {Address = EmailAddress.Get(context) ?? inContact.EmailAddresses?.FirstOrDefault()?.Address, Name = "" }};
                        contactRequest.GivenName = GivenName.Get(context) ?? inContact.GivenName;
                        contactRequest.JobTitle = JobTitle.Get(context) ?? inContact.JobTitle;
                        contactRequest.MiddleName = MiddleName.Get(context) ?? inContact.MiddleName;
                        contactRequest.NickName = NickName.Get(context) ?? inContact.NickName;
                        contactRequest.OfficeLocation = OfficeLocation.Get(context) ?? inContact.OfficeLocation;
                        contactRequest.Surname = Surname.Get(context) ?? inContact.Surname;

                        // The Id comes from the same input contact and is appended to the contacts
                        // endpoint to address the record being patched.
                        var id = ((Contact)ContactInput.Get(context)).Id;

                        var data = MakeRequest<List<ContactRequest>>("https://outlook.office365.com/api/v1.0/me/contacts/" + id, accountConnection, contactRequest);


                        // One tracking line is logged per returned contact, showing its first
                        // phone and first email address, or empty text when those lists are null.
                        foreach (var item in data)
                        {

                            var message = String.Format(
                            "Given Name: {0}, NickName: {1}, MIddleName: {2}, Surname: {3}, Business Phone: {4}, Email Address: {5}, Job Title: {6}, Company Name: {7}, Office Location: {8}",
                            item.GivenName,
                            item.NickName,
                            item.MiddleName,
                            item.Surname,
                            item.BusinessPhones != null ? item.BusinessPhones.FirstOrDefault() : "", item.EmailAddresses != null ? item.EmailAddresses.FirstOrDefault().Address : "", item.JobTitle, item.CompanyName,
                            item.OfficeLocation);

                            TrackData("", message, context);

                        }
                        
                        OutputContact.Set(context, data.FirstOrDefault());
                    }
                    else
                    {
                        TrackData("", "No contact found", context);
                    }
                }
                catch (Exception ex)
                {
                    // The message and, when present, the full text of the inner exception are
                    // combined into one string, which is logged and also becomes the new
                    // exception's message if it is rethrown.
                    string err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        err = err + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", err, context);

                    // When StopOnError is not Yes, the error is only logged and the workflow
                    // continues with OutputContact unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) //if continue else exit
                    {
                        throw new Exception(err);
                    }
                }
            }
        }

    }
}
