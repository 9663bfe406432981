/*
 * Sends a removeHuntPilot request naming one hunt pilot to a Cisco Call Manager session and sets
 * the Boolean Output from the HTTP status. Execute skips everything when disabled. Otherwise it
 * casts Connection to CallManagerSession, builds an envelope whose only child is the name, and
 * posts it with Invoke. It then tracks the result if asked and, on an exception, reports it and
 * optionally rethrows.
 */
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Xml.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [DisplayName("Remove Hunt Pilot")]
    [CustomDescription("Removes the specified hunt pilot")]
    [ActivityTreePath("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(RemoveHuntPilotDesigner))]
    
    public sealed class RemoveHuntPilot : RALVIDORActivityBase
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="RemoveHuntPilot"/> class.
        /// </summary>
        public RemoveHuntPilot()
        {     
                   
        }       

        #endregion

        #region Properties
                
        /// <summary>
        /// Gets or sets the HuntPilotName value.
        /// </summary>
        /// <value>
        /// The HuntPilotName value.
        /// </value>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Hunt Pilot Name")]
        [Description("Enter the name for the hunt pilot to be deleted")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> HuntPilotName { get; set; }
    
        /// <summary>
        /// Gets or sets the Connection.
        /// </summary>
        /// <value>
        /// The Connection.
        /// </value>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Cisco Call Manager Connection. The Output from Connect To Cisco Call Manager activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// Gets or sets the Output value.
        /// </summary>
        /// <value>
        /// The Output value.
        /// </value>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the status of the operation. 'True' if succeeded, otherwise 'False'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion

        #region Methods
        /// <summary>
        /// When implemented in a derived class, performs the execution of the activity.
        /// </summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        protected override void Execute(NativeActivityContext context)
        {
            /// ENABLED/DISABLED
            if (this.Enabled == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.No.ToString())
            {
                // When the activity is disabled, nothing is sent or tracked and Output is not
                // assigned.
                return;
            }

            // The cast, the request and the tracking share one try, so a Connection of the wrong
            // type or a throwing Invoke is handled by the catch below.
            try
            {
                /// Cisco Call Manager Connection           
                CallManagerSession Service = (CallManagerSession)Connection.Get(context);
                /// Envelope
                XElement RemoveHuntPilotEnvelope = new XElement(CallManagerSession.ns + "removeHuntPilot");

                /// Parameters                
                RemoveHuntPilotEnvelope.Add(new XElement("name", HuntPilotName.Get(context)));

                /// Invoke
                KeyValuePair<HttpStatusCode, string> Action = Service.Invoke(CallManagerSession.InvokeMethod.POST, RemoveHuntPilotEnvelope);
                // Output is taken directly from the status before any tracking, and only 200 OK
                // counts as deleted; for example, a 500 response yields false without an
                // exception.
                Output.Set(context, (Action.Key == HttpStatusCode.OK));
                // Tracking is opt-in: unless TrackOutputs is "Yes", neither success nor failure is
                // reported, although Output has already been set.
                if (TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                {
                    if (Action.Key == HttpStatusCode.OK)
                    {
                        // Here the success message is passed as the key with "Done" as the value,
                        // the reverse of the failure entries below, which use an empty key.
                        TrackData("The hunt pilot has been deleted successfully", "Done", context);
                    }
                    else
                    {
                        // The failure report holds the HttpStatusCode name and the raw server
                        // response, to show why the deletion was refused.
                        TrackData("", "Remove hunt pilot failed", context);
                        TrackData("Status Code", Action.Key.ToString(), context);
                        TrackData("Response", Action.Value, context);
                    }
                }
            }
            catch (Exception ex)
            {
                // Output is set to false first, so a workflow that continues after a swallowed
                // error (StopOnError not "Yes") reads failure.
                Output.Set(context, false);
                // The message holds the exception text and, when present, the inner exception's
                // full ToString output, including its type and stack trace.
                string exception = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    exception = exception + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                /// TRACK
                TrackData("", exception, context);

                /// STOP ON ERROR
                if (StopOnError == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                {
                    // Only with StopOnError set to "Yes" is the error rethrown, as a new Exception
                    // with the composed message and no inner exception; the error message is
                    // tracked whatever TrackOutputs says.
                    throw new Exception(exception);
                }
            }
        }
        #endregion
    }
}
