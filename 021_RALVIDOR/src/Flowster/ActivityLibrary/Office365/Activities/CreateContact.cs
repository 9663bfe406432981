/*
 * Creates an Outlook contact for the account in a Connection by posting JSON to the Office 365
 * REST contacts endpoint. Execute copies the activity's arguments into a ContactRequest and hands
 * it to MakeRequest. MakeRequest sends it with network credentials built from the connection and
 * deserializes the reply as a list. Each returned record is written to tracking and the first one
 * becomes OutputContact. Any failure becomes a tracked message and is rethrown only when
 * StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.Office365.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Office365.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.Office365.Activities
{
    /// <summary>
    /// These attributes only control how the activity appears in the designer toolbox and property
    /// grid; what it does at run time is decided in Execute.
    /// </summary>
    [DisplayName("Create Contact"),
    CustomDescriptionAttribute("Create a contact for a specified Office365 Account"),
    ActivityTreePath("Flowster Solutions/Cloud/Office365"),
    ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png"),
    Designer(typeof(CreateContactDesigner)),
    ShowInToolbox(true)]
    public sealed class CreateContact : RALVIDORActivityBase
    {
        public CreateContact()
            : base()
        {

        }

        /// <summary>
        /// Typed as object so the designer can bind any expression; Execute casts the value to
        /// Connection when the activity runs.
        /// </summary>
        [RequiredArgument, Category("Parameters"), DefaultValue(""), DisplayName("Connection"), 
            Description("Offce365 connection"), ShowDropDown(true), 
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [RequiredArgument, Category("Parameters"), DefaultValue(""), DisplayName("Surname"),
             Description("Contact surname"), ShowDropDown(true),
             Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Surname { get; set; }

        [RequiredArgument, Category("Parameters"), DefaultValue(""), DisplayName("GivenName"),
             Description("Contact Given Name"), ShowDropDown(true),
             Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GivenName { get; set; }

        [RequiredArgument, Category("Parameters"), DefaultValue(""), DisplayName("MiddleName"),
            Description("Contact MiddleName "), ShowDropDown(true),
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MiddleName { get; set; }

        [RequiredArgument, Category("Parameters"), DefaultValue(""), DisplayName("NickName"),
            Description("Contact NickName "), ShowDropDown(true),
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NickName { get; set; }

        [RequiredArgument, Category("Parameters"), DefaultValue(""), DisplayName("EmailAddress"),
            Description("Contact EmailAddress "), ShowDropDown(true),
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> EmailAddress { get; set; }

        /// <summary>
        /// Holds a single phone number; Execute wraps it in a one-element list, so the list is sent
        /// with one entry even when this argument is left empty.
        /// </summary>
        [Category("Parameters"), DefaultValue(""), DisplayName("BusinessPhone"),
            Description("Contact BusinessPhone"), ShowDropDown(true),
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> BusinessPhones { get; set; }

        [Category("Parameters"), DefaultValue(""), DisplayName("Job Title"),
            Description("Contact JobTitle "), ShowDropDown(true),
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> JobTitle { get; set; }

        [Category("Parameters"), DefaultValue(""), DisplayName("Company Name"),
            Description("Contact CompanyName "), ShowDropDown(true),
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CompanyName { get; set; }

        [Category("Parameters"), DefaultValue(""), DisplayName("Department"),
            Description("Contact Department "), ShowDropDown(true),
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Department { get; set; }

        [Category("Parameters"), DefaultValue(""), DisplayName("OfficeLocation"),
            Description("Contact OfficeLocation "), ShowDropDown(true),
            Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> OfficeLocation { get; set; }

        /// <summary>
        /// Receives the first record deserialized from the server reply; it stays unset when the
        /// activity is disabled or an error is caught.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output contact"),
          Description("Output the new created contact Type:ContactRequest"), ShowDropDown(true),
          Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<ContactRequest> OutputContact { get; set; }

        /// <summary>
        /// Posts contact as JSON to requestUrl and deserializes the reply into T, which the caller
        /// gives as a list type because the reply is forced into array form below.
        /// </summary>
        private static T MakeRequest<T>(string requestUrl, Connection connection, ContactRequest contact)
        {
            try
            {
                HttpWebRequest request = WebRequest.Create(requestUrl) as HttpWebRequest;

                request.Method = "POST";
                request.ContentType = "application/json";
                // The connection stores the password encrypted, and it is decrypted here with
                // TripleDES using a key string taken from Globals.
                request.Credentials = new NetworkCredential(connection.Username, Decrypt.TripleDES(
                    connection.EncryptedPassword, Globals.GetString(Globals.lsb)));
                // The body must be written and its stream closed before GetResponse is called, or
                // the request cannot be completed.
                System.IO.Stream newStream = request.GetRequestStream();
                string jsonString = new JavaScriptSerializer().Serialize(contact);
                newStream.Write(Encoding.ASCII.GetBytes(jsonString), 0, jsonString.Length);
                newStream.Close();

                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    // GetResponse already throws a WebException for error statuses, so this check
                    // rejects other success codes; a 200 OK reply, for example, becomes "Server
                    // error (HTTP OK: OK)."
                    if (response.StatusCode != HttpStatusCode.Created)
                    {
                        throw new Exception(String.Format(
                          "Server error (HTTP {0}: {1}).",
                         response.StatusCode,
                         response.StatusDescription));
                    }
                    System.IO.StreamReader sr = new System.IO.StreamReader(response.GetResponseStream());
                    string result = sr.ReadToEnd();

                    // A single created object such as {...} becomes [{...}] so it fits the List
                    // type. A reply that already starts with "[" is left as it is.
                    if (result.IndexOf("[") != 0)
                    {
                        result = "[" + result + "]";
                    }

                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                    return serializer.Deserialize<T>(result);
                }
            }
            catch (Exception ex)
            {
                // Every failure, including network and deserialization errors, goes up to Execute,
                // which formats and tracks it.
                throw ex;
            }
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Runs only when Enabled is the string "Yes"; otherwise the activity does nothing and
            // sets no output.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The connection argument must hold a Connection instance. The cast is inside
                    // the try, so a value of any other type is reported like any other error.
                    Connection connObj = (Connection)this.connection.Get(context);
                    ContactRequest contact = new ContactRequest();
                    contact.BusinessPhones = new List<string> { BusinessPhones.Get(context) };
                    contact.CompanyName = this.CompanyName.Get(context);
                    contact.Department = this.Department.Get(context);
                    // Exactly one email address is sent, with an empty display name.
                    contact.EmailAddresses = new List<Classes.EmailAddress> {
                        new Classes.EmailAddress {Address = this.EmailAddress.Get(context), Name = "" } };
                    contact.GivenName = this.GivenName.Get(context);
                    contact.JobTitle = this.JobTitle.Get(context);
                    contact.MiddleName = this.MiddleName.Get(context);
                    contact.NickName = this.NickName.Get(context);
                    contact.OfficeLocation = this.OfficeLocation.Get(context);
                    contact.Surname = this.Surname.Get(context);
                    // The me segment makes the server act on the account whose credentials are
                    // attached, so the contact is created in that account.
                    var result = MakeRequest<List<ContactRequest>>("https://outlook.office365.com/api/v1.0/me/contacts",
                        connObj, contact);

                    foreach (var record in result)
                    {
                        // For BusinessPhones and EmailAddresses only the first entry is shown, and
                        // each falls back to an empty string when its list is null.
                        string info = string.Format("Given Name: {0}, NickName: {1}, MIddleName: {2}, Surname: {3}, Business Phone: {4}, Email Address: {5}, Job Title: {6}, Company Name: {7}, Office Location: {8}",
                          record.GivenName, record.NickName, record.MiddleName, record.Surname, record.BusinessPhones !=null ? record.BusinessPhones.FirstOrDefault() : "",
                          record.EmailAddresses != null ? record.EmailAddresses.FirstOrDefault().Address : "", record.JobTitle, record.CompanyName, record.OfficeLocation);

                        TrackData("", info, context);
                    }
                    // With an empty result list FirstOrDefault yields null, so OutputContact is
                    // set to null rather than left unset.
                    OutputContact.Set(context, result.FirstOrDefault());
                }
                catch (Exception ex)
                {
                    // The message puts the exception text in quotes and, when an inner exception
                    // exists, adds its full ToString on a new line.
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error = error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", error, context);
                    // When StopOnError is not "Yes" the error is only tracked, and the workflow
                    // continues with OutputContact unset.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
