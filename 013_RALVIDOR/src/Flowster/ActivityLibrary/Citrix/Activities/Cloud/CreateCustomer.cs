/*
 * Sends a request to create a customer to the Citrix Cloud API, using the connection produced by
 * Connect To Citrix Cloud. Execute casts the bound connection object back to
 * CitrixCloudPortalConnection and builds an XML request with action SET from the four customer
 * fields. It posts the request with the stored WebClient to the stored API URL. The server's reply
 * is returned unchanged as a string through Output. It is not parsed, so a rejection reported
 * inside the reply body is not treated as an error here.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.Cloud;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Security;


namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.Cloud
{
    [ShowInToolbox(true)]
    [ActivityTreePath("Flowster Solutions/Cloud/Services/Citrix")]
    [DisplayName("Create Customer")]
    [CustomDescription("Creates a new Citrix customer")]
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(CreateCustomerDesigner))]
    public sealed class CreateCustomer : RALVIDORActivityBase
    {
        /// <summary>
        /// Expected to hold the object from Connect To Citrix Cloud's Output; a value of any other
        /// type makes the as-cast below yield null.
        /// </summary>
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [DefaultValue("")]
        [Category("Parameters")]
        public InArgument<object> citrixSession { get; set; }

        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [DisplayName("FullName")]
        [Description("The FullName of the new created customer")]
        [DefaultValue("")]
        [Category("Parameters")]
        public InArgument<string> FullName { get; set; }

        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [DisplayName("ContactName")]
        [Description("The Contact Name of the new created customer")]
        [DefaultValue("")]
        [Category("Parameters")]
        public InArgument<string> ContactName { get; set; }

        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [DisplayName("ContactEmail")]
        [Description("The Contact Email of the new created customer")]
        [DefaultValue("")]
        [Category("Parameters")]
        public InArgument<string> ContactEmail { get; set; }

        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [DisplayName("PrimaryDomain")]
        [Description("The primary domain of the new created customer")]
        [DefaultValue("")]
        [Category("Parameters")]
        public InArgument<string> PrimaryDomain { get; set; }

        /// <summary>
        /// Receives the raw response body text from the API.
        /// </summary>
        [Category("Read-Only Output")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Connection")]
        [Description("Outputs a Citrix Cloud response")]
        public OutArgument<string> Output { get; set; }

        #region Methods 

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The as-cast returns null rather than throwing for a wrong type, so the null
                    // check below is what guards against a mismatched binding.
                    RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes.CitrixCloudPortalConnection _citrixPortalConnectionData = citrixSession.Get(context) as RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes.CitrixCloudPortalConnection;
                    // When the connection is null or of another type, nothing is sent, no error is
                    // tracked and Output stays unset.
                    if (_citrixPortalConnectionData != null)
                    {
                        string queryStr;
                        // The request is assembled by string concatenation; the declaration uses
                        // single quotes for attribute values, which XML allows.
                        queryStr = "<?xml version='1.0' encoding='utf-8'?>";
                        queryStr += "<request version='1.0'action='SET'><customer>";
                        // SecurityElement.Escape turns & < > " ' into entities, e.g. A&B becomes
                        // A&amp;B. A null argument returns null, which produces an empty element.
                        queryStr += "<fullname>" + SecurityElement.Escape(FullName.Get(context)) + "</fullname>";
                        queryStr += "<contactname>" + SecurityElement.Escape(ContactName.Get(context)) + "</contactname>";
                        queryStr += "<contactemail>" + SecurityElement.Escape(ContactEmail.Get(context)) + "</contactemail>";
                        queryStr += "<primarydomain>" + SecurityElement.Escape(PrimaryDomain.Get(context)) + "</primarydomain>";
                        // The parent element is fixed, so every customer created by this activity
                        // gets the same parent full name.
                        queryStr += "<parent><fullname>Citrix Service Provider</fullname></parent>";
                        queryStr += "</customer></request>";

                        // UploadString sends the XML as the request body, POST by default for
                        // HTTP, with the credentials set on the WebClient, and returns the
                        // response body. An HTTP error status surfaces as a WebException, which
                        // the catch below turns into the tracked message.
                        string response = _citrixPortalConnectionData.WebClient.UploadString(_citrixPortalConnectionData.ApiUrl, queryStr);
                        
                        Output.Set(context, response);
                    }
                }
                catch (Exception ex)
                {
                    // Builds the message from ex.Message and, when present, the full text of the
                    // inner exception.
                    string errorString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", errorString, context);

                    // Only a StopOnError of Yes rethrows; otherwise the failure is tracked and
                    // execution continues with Output unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorString);
                    }
                }
            }
        }
        #endregion Methods
    }
}
