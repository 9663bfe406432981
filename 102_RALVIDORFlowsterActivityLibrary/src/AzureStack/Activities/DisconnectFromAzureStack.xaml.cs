/*
 * Defines a workflow activity that ends use of an Azure Stack connection by clearing the bound
 * connection argument in the current workflow context. It tracks "Disconnected" when output
 * tracking is on, and it tracks failures, rethrowing them only when StopOnError is "Yes".
 */
using System;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.ComponentModel;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureStack.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Disconnect From Azure Stack")]
    [CustomDescriptionAttribute("Disconnects From Azure Stack")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure Stack")]
    [Designer(typeof(DisconnectFromAzureDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class DisconnectFromAzureStack : RALVIDORActivityBase
    {
        public DisconnectFromAzureStack()
        {
        }

        /// <summary>
        /// Expects the value produced by the connect activity. This activity only clears it and
        /// never reads or casts it.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Azure Stack connection. The Output from Connect to Azure Stack activity should be used as Input here")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> InputConnection { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            try
            {
                // The Enabled check sits inside the try, so a disabled activity returns without
                // tracking anything.
                if (Enabled == YesNoEditor.YesNo.Yes.ToString())
                {
                    // Simply set the input connection to null! It will be collected by the garbage collecter eventually!
                    InputConnection.Set(context, null);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Output", "Disconnected", context);
                }
            }
            catch (Exception exception)
            {
                // The error is tracked twice: first as the bare message, then with any inner
                // exception text appended. A thrown Exception carries only that text, not the
                // original exception type.
                TrackData("", "Error: " + exception.Message, context);
                string err = "An error has occurred. The error is \"" + exception.Message.ToString() + "\"";
                if (exception.InnerException != null && exception.InnerException.ToString().Length > 0)
                {
                    err += "\nAdditional error info: \"" + exception.InnerException.ToString() + "\"";
                }
                TrackData("", err, context);
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(err);
                }
            }
        }
    }
}
