/*
 * A workflow activity that looks up a customer by full name through an existing portal connection.
 * It returns the service's raw reply as a string. Execute runs only when Enabled is "Yes". It
 * reads the connection argument and casts it to CitrixCloudPortalConnection. It then builds a
 * small XML request with action FIND and posts it with the connection's WebClient to its ApiUrl.
 * Errors are recorded through TrackData, and they stop the workflow only when StopOnError is
 * "Yes".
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.MagGlass_16x16.png")]
    [DisplayName("Find Customer")]
    [CustomDescriptionAttribute("Find a customer in Cloud Citrix Services")]
    [ActivityTreePath("Flowster Solutions/Cloud/Services/Citrix")]
    [Designer(typeof(FindCustomerDesigner))]
    [ShowInToolbox(true)]
    public sealed class FindCustomer : RALVIDORActivityBase
    {


        /// <summary>
        /// Typed as object so the output of a connect activity can be bound directly; a value of
        /// any other type makes Execute skip the request.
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
        /// SecurityElement.Escape returns null for a null input, and string concatenation treats
        /// that null as empty, so a null name sends an empty fullname element.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("FullName")]
        [Description("FullName of the customer")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FullName { get; set; }


       


        /// <summary>
        /// Holds the reply body exactly as returned; it is not parsed here.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a string representing ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]


        public OutArgument<string> Output { get; set; }
        /// <summary>
        /// Unlike the disconnect activity, no default is written first, so Output stays unset when
        /// the connection is missing or the call fails.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Compared as text with the enum name, so only "Yes" runs the lookup.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    
                    Object icc = citrixSession.Get(context);

                    CitrixCloudPortalConnection c = null;
                    // A null or non-matching input gives null here, and the request is skipped
                    // without any error.
                    c = icc as CitrixCloudPortalConnection;

                    // Escaping turns &, <, >, and quotes into entities. "A&B Ltd" is therefore
                    // sent as "A&amp;B Ltd" and cannot break the request XML.
                    if (c != null)
                    {

                        // Current easy method for customer finding 
                        string formData = "<?xml version='1.0' encoding='utf-8'?>" +
                                "<request version='1.0'" + "action='FIND'>" +
                                "<customer>" +
                                "<fullname>" + SecurityElement.Escape(FullName.Get(context)) + "</fullname>" +
                                "</customer>" +
                                "</request>";
                        //See if we have the customer needed. Throw back the xml response
                        var json_response = c.WebClient.UploadString(c.ApiUrl, formData);
                        // UploadString sends the body with POST by default and returns the
                        // response as a string, which is passed on unchanged.
                        Output.Set(context, json_response);


                    }

                }
                catch (Exception ex)
                {
                    // Handle and throw if an exception occurs 
                    string reportOutput = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception text is added only when it is present and non-empty.
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        reportOutput = reportOutput + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // Recorded even when StopOnError is not "Yes", so the failure still appears in
                    // tracking while the workflow goes on.
                    TrackData("", reportOutput, context);
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the built message; the original exception
                        // object and its stack trace are not attached.
                        throw new Exception(reportOutput);
                    }

                }
            }

        }

    }
}
