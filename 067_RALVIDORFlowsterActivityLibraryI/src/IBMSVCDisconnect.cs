/*
 * Declares a workflow activity that takes a connection object as a required input. Its Execute
 * runs only when Enabled is "Yes", inside a handler that turns any exception into a tracked
 * message and rethrows it when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Windows.Controls;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.IBMSVC.Designers;
using RALVIDOR.Flowster.ActivityLibrary.IBMSVC.Classes;


namespace RALVIDOR.Flowster.ActivityLibrary.IBMSVC.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png"),
     DisplayName("Disconnect from IBMSVC"),
     CustomDescriptionAttribute("Disconnects from IBMSVC server"),
     ActivityTreePathAttribute("Flowster Solutions/Storage/IBMSVC"),
     ShowInToolboxAttribute(true),
     Designer(typeof(ConnectionDesigner))]
    public sealed class IBMSVCDisconnect : RALVIDORActivityBase
    {
        #region Public Properties

        /// <summary>
        /// Declared as object, matching the object-typed session output of IBMSVCConnection.
        /// </summary>
        [Category("Parameters"),
           DisplayName("Connection"),
           Description("IBMSVC Host connection.The Output from Connect to IBMSVC activity should be used as Input here"),
           DefaultValue(""),
           RequiredArgument(),
           Browsable(true),
           ShowDropDownAttribute(true),
           Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> NaConnection { get; set; }

        #endregion

        /// <summary>
        /// Executed when Enable is true. Actual business logic should be put here.
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // Same exact-string check on Enabled as in the other activities: any value other than
            // "Yes" skips execution.
            if (Enabled == (YesNoEditor.YesNo.Yes).ToString())
            {

                try
                {
                    if(TrackOutputs == (YesNoEditor.YesNo.Yes).ToString())
                    {
                        
                    }
                    
                }
                catch (Exception ex)
                {
                    // The message is built as in IBMSVCConnection: the outer message in quotes,
                    // plus the inner exception's full ToString text on a new line when one exists.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg = msg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", msg, context);
                    if (StopOnError == (YesNoEditor.YesNo.Yes).ToString())
                    {
                        // With StopOnError set to "Yes" the formatted text is rethrown as a new
                        // Exception, so callers get the text but not the original exception
                        // object.
                        throw new Exception(msg);
                    }
                }
            }
        }
    }
}
