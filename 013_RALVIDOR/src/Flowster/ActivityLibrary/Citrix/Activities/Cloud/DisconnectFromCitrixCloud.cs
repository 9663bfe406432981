/*
 * A workflow activity that releases the web client held by a portal connection object passed in
 * from an earlier activity. It reports through a boolean output whether that release took place.
 * Execute does work only when the Enabled setting is "Yes". It first writes false, and writes true
 * only once the input has proved to be a CitrixCloudPortalConnection and its WebClient has been
 * disposed. Any exception becomes a message that is recorded through TrackData and is rethrown
 * only when StopOnError is "Yes".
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

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.Cloud
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Disconnect From Citrix Cloud")]
    [CustomDescriptionAttribute("Disconnect from Citrix Cloud")]
    [ActivityTreePath("Flowster Solutions/Cloud/Services/Citrix")]
    [ShowInToolbox(true)]
    [Designer(typeof(DisconnectFromCitrixCloudDesigner))]
    public sealed class DisconnectFromCitrixCloud : RALVIDORActivityBase
    {

        public DisconnectFromCitrixCloud()
        {

        }

        /// <summary>
        /// Typed as object so any workflow value can be bound here; the cast in Execute decides
        /// whether it is usable.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Citrix Connection")]
        [Description("Citrix Cloud Services connection")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> CitrixConnection { get; set; }

        /// <summary>
        /// Stays false when the input is null, is of another type, or Dispose throws.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Disconnect properly")]
        [Description("Outputs a Citrix Cloud true/false ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled holds the enum name as a string, so only the exact text "Yes" runs the body;
            // otherwise Output is left unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Setting default values for OutArgument
                    Output.Set(context, false);

                    // The as cast yields null both for a null input and for any other type, so a
                    // wrong binding ends quietly with Output false and no error.
                    Object icc = CitrixConnection.Get(context);
                    CitrixCloudPortalConnection c = null;
                    c = icc as CitrixCloudPortalConnection;

                    if (c != null)
                    {
                        c.WebClient.Dispose();// Dispose the WebClient
                        // Reached only if Dispose returned without throwing.
                        Output.Set(context, true); // Shows if Disconnection was successful
                    }

                }
                catch (Exception ex)
                {
                    // Handle and throw if an exception occurs 
                    string reportOutput = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Appends the full inner exception text, stack trace included, when there is
                    // one.
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        reportOutput = reportOutput + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", reportOutput, context);
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only the message text is carried; the caught exception is not attached
                        // as the inner exception.
                        throw new Exception(reportOutput);
                    }

                }
            }
        }


    }
}
