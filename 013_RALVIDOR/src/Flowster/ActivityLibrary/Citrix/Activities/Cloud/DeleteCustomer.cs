/*
 * Sends a DELETE request for a customer to the Citrix Cloud API. It uses the WebClient and URL
 * held in the connection object from Connect To Citrix Cloud. The request XML names the customer
 * and a user, with both values escaped before insertion, and the raw response text is passed out
 * through Output. It follows the same Enabled check, null-connection skip and StopOnError handling
 * as Create Customer.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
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
    [DisplayName("Delete Customer")]
    [CustomDescription("Delete a specified customer")]
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.delete_16x16.png")]
    [Designer(typeof(DeleteCustomerDesigner))]
    public sealed class DeleteCustomer : RALVIDORActivityBase
    {
        /// <summary>
        /// Must be the CitrixCloudPortalConnection from Connect To Citrix Cloud; another type is
        /// cast to null and the activity then sends nothing.
        /// </summary>
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("Citrix Cloud Session. The Output from Connect to Citrix activity should be used as Input here")]
        [DefaultValue("")]
        [Category("Parameters")]
        public InArgument<object> citrixSession { get; set; }

        /// <summary>
        /// Written into the customer's own name element of the request.
        /// </summary>
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [DisplayName("Name")]
        [Description("Name of the user to be deleted")]
        [DefaultValue("")]
        [Category("Parameters")]
        public InArgument<string> Name { get; set; }

        /// <summary>
        /// Written into the name element nested inside the user element, so the request carries two
        /// separate name values.
        /// </summary>
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [DisplayName("UserName")]
        [Description("Name of the user to be deleted")]
        [DefaultValue("")]
        [Category("Parameters")]
        public InArgument<string> UserName { get; set; }

        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Output Citrix response")]
        [Description("Outputs a string representing the citrix response")]
        [Category("Read-Only Output")]
        [DefaultValue("")]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Reading the connection with as means a mismatched binding does not throw;
                    // the null check below skips the request instead.
                    RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes.CitrixCloudPortalConnection _citrixPortalConnectionData = citrixSession.Get(context) as RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes.CitrixCloudPortalConnection;
                    if (_citrixPortalConnectionData != null)
                    {
                        string queryStr;
                        queryStr = "<?xml version='1.0' encoding='utf-8'?>";
                        // Only the action attribute and the body elements differ from the Create
                        // Customer request; the connection and the sending path are the same.
                        queryStr += "<request version='1.0'action='DELETE'><customer>";
                        // SecurityElement.Escape turns & < > " ' into entities, e.g. A&B becomes
                        // A&amp;B. A null argument produces an empty element.
                        queryStr += "<name>" + SecurityElement.Escape(Name.Get(context)) + "</name>";
                        queryStr += "<user><name>" + SecurityElement.Escape(UserName.Get(context)) + "</name></user>";
                        queryStr += "</customer></request>";

                        // The XML goes out as the request body with the credentials configured on
                        // the connection's WebClient, and the response body comes back as text.
                        string response = _citrixPortalConnectionData.WebClient.UploadString(_citrixPortalConnectionData.ApiUrl, queryStr);

                        Output.Set(context, response);
                    }
                }
                catch (Exception ex)
                {
                    string errorString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", errorString, context);

                    // When StopOnError is not Yes the exception is swallowed after tracking and
                    // Output is not set.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorString);
                    }
                }
            }
        }
    }
}
