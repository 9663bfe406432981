/*
 * Workflow activity that logs out the Salesforce session held in its session argument. It resolves
 * the SforceService through Utils.PersistanceConnectionCheck, calls logout, and writes the service
 * object back into session whether or not the logout worked. SOAP faults from logout are handled
 * locally and reported through tracking. Any other exception goes to the outer handler, which
 * tracks it and rethrows only when StopOnError is "Yes".
 */
#region Using

using System;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.SalesForce.SForceService;
using RALVIDOR.Flowster.ActivityLibrary.SalesForce.Classes;
using RALVIDOR.Helpers.Cryptography;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Activities.Salesforce
{
    /// <summary>
    /// Disconnects the specified Salesforce account
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect From Salesforce")]
    [CustomDescriptionAttribute("Disconnects the specified Salesforce account")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Services/Salesforce")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(ActivityLibrary.Cloud.Designers.Salesforce.DisconnectFromSalesforceDesigner))]
    public sealed class DisconnectFromSalesforce : RALVIDORActivityBase
    {

         public DisconnectFromSalesforce()
        {
        }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Salesforce Connection. The Output from Connect To Salesforce activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }


        protected override void Execute(NativeActivityContext context)
        {

            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {
                    // Set to true only after logout returns without throwing.
                    bool retVal = false;
                    string outputMessage = string.Empty;
                    SforceService oSforce = Utils.PersistanceConnectionCheck(session.Get(context));

                    // This inner try catches only SoapException, so a failed logout still reaches
                    // the session write-back and the tracking below.
                    try
                    {
                        oSforce.logout();
                        retVal = true;
                    }
                    catch (System.Web.Services.Protocols.SoapException soapEx)
                    {
                        // Tracks the fault's stack trace rather than its message.
                        outputMessage = soapEx.StackTrace;
                    }
                        // Stores the service instance back into the session argument after the
                        // logout attempt. No Utils.CloseConnection call is made in this activity.
                        session.Set(context, oSforce);
                        // This activity has no output argument, so a failed logout is visible only
                        // through tracking when TrackOutputs is "Yes".
                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            if (retVal)
                            {
                                base.TrackData("Disconnection completed successfully", "done", context);                           
                            }
                            else
                            {
                                base.TrackData("Disconnetion failed", outputMessage, context);                                
                            }
                        }
                }

                catch (Exception exc)
                {
                    string outputMsg = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";

                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        outputMsg = outputMsg + "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";

                    }
                    // The outer catch tracks with an empty label regardless of TrackOutputs.
                    base.TrackData("", outputMsg, context);
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(outputMsg);
                    }
                }
            }

        }
    }
}
