/*
 * A workflow activity that sends new customer details through an existing portal connection and
 * returns the service's raw reply. Execute runs only when Enabled is "Yes". It casts the
 * connection argument to CitrixCloudPortalConnection. Each of the four inputs is XML-escaped into
 * a request with action SET, and the request also names a fixed parent. That request is posted
 * with the connection's WebClient to ApiUrl, and the reply is written to Output. Exceptions are
 * recorded through TrackData and rethrown only when StopOnError is "Yes".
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
using System.Net;
using System.Security;


namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.Cloud
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Update Customer")]
    [CustomDescriptionAttribute("Update a Citrix customer")]
    [ActivityTreePath("Flowster Solutions/Cloud/Services/Citrix")]
    [Designer(typeof(UpdateCustomerDesigner))]
    [ShowInToolbox(true)]
    public sealed class UpdateCustomer : RALVIDORActivityBase
    {



        /// <summary>
        /// Typed as object so the output of a connect activity can be bound directly; any other
        /// type makes Execute skip the request without error.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> citrixSession { get; set; }

        /// <summary>
        /// Escaped before sending; a null value ends up as an empty fullname element, because
        /// Escape returns null and concatenation treats it as empty.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("FullName")]
        [Description("The FullName of the new created customer")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FullName { get; set; }

        /// <summary>
        /// Escaped before sending, so "O'Neil" goes out as "O&amp;apos;Neil".
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("ContactName")]
        [Description("The Contact Name of the new created customer")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ContactName { get; set; }

        [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("ContactEmail")]
        [Description("The Contact Email of the new created customer")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ContactEmail { get; set; }

        /// <summary>
        /// Placed in the primarydomain element after escaping.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("PrimaryDomain")]
        [Description("The primary domain of the new created customer")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PrimaryDomain { get; set; }

        
        /// <summary>
        /// Carries the raw reply text from the service, not a connection object.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs a Citrix Cloud response")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
       
       
        public OutArgument<string> Output { get; set; }
        /// <summary>
        /// No default is written to Output, so it stays unset when the connection is absent or an
        /// exception occurs.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Only the exact text "Yes" in Enabled lets the update run.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Object icc = citrixSession.Get(context);

                    CitrixCloudPortalConnection c = null;
                    // Null or a different type yields null here, which silently skips the request.
                    c = icc as CitrixCloudPortalConnection;

                    // The parent full name is a fixed literal rather than an input, so it needs no
                    // escaping; the other four values are escaped because they come from the
                    // workflow.
                    if (c != null)
                    {
                        // Current easy method for customer creation via XML
                        string formData = "<?xml version='1.0' encoding='utf-8'?>" +
                                "<request version='1.0'" + "action='SET'>" +
                                "<customer>" +
                                "<fullname>" + SecurityElement.Escape(FullName.Get(context)) + "</fullname>" +
                                "<contactname>" + SecurityElement.Escape(ContactName.Get(context)) + "</contactname>" +
                                "<contactemail>" + SecurityElement.Escape(ContactEmail.Get(context)) + "</contactemail>" +
                                "<primarydomain>" + SecurityElement.Escape(PrimaryDomain.Get(context)) + "</primarydomain>" +
                                "<parent>" +
                                "<fullname>" + "Citrix Service Provider" + "</fullname>" +
                                "</parent>" +
                                "</customer>" +
                                "</request>";
                        // UploadString posts the XML body by default and blocks until the whole
                        // response string has arrived.
                        var json_response = c.WebClient.UploadString(c.ApiUrl, formData);
                        // The reply is stored unparsed, so a caller has to read it to learn
                        // whether the update was accepted.
                        Output.Set(context, json_response);


                    }

                }
                catch (Exception ex)
                {
                    // Handle and throw if an exception occurs 
                    string reportOutput = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Adds the inner exception's full text only when one exists and is non-empty.
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        reportOutput = reportOutput + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // Always recorded before the StopOnError check, so tracking sees the failure
                    // even when the workflow continues.
                    TrackData("", reportOutput, context);
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only the message string is passed on; the caught exception is not kept
                        // as the inner exception.
                        throw new Exception(reportOutput);
                    }

                }
            }

        }

    }
}
