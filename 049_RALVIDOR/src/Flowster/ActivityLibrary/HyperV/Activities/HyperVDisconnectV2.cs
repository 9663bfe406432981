/*
 * Ends a workflow's use of a Hyper-V connection. When Enabled is Yes, Execute replaces the
 * activity's own connection argument with null and tracks a success message. Errors follow the
 * same pattern as the other Hyper-V activities: a tracked message, rethrown only when StopOnError
 * is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Management;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.View;
using System.Activities.Presentation.Services;

using System.Activities.Presentation;

using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;


namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect Hyper-V")]
    [CustomDescription("Disconnects from a Hyper-V Host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [Designer(typeof(HyperVDisconnectDesigner))]
    [ShowInToolbox(true)]
    public sealed class HyperVDisconnectV2 : RALVIDORActivityBase
    {
        #region Constructor

        public HyperVDisconnectV2()
        {
        }
        #endregion

        #region Parameters
        
        /// <summary>
        /// Takes the Output of Connect to Hyper-V; being a RequiredArgument, the workflow designer
        /// reports a validation error until it is bound.
        /// </summary>
        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Connection"), Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }
        
        #endregion

        #region Execution

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Clears this activity's InArgument property, not the workflow variable it was
                    // bound to, so later activities that read that variable still receive the same
                    // connection object.
                    connection = null;
                    TrackData("", "Disconnected successfully....", context);
                }
                catch (Exception ex)
                {
                    // The fixed message is tracked first, then the built error text with any inner
                    // exception; the exception is rethrown only when StopOnError is Yes, otherwise
                    // the workflow continues.
                    TrackData("", "Error disconnecting from host", context);
                    string errorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", "Error : " + errorMsg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMsg);
                    }
                }
            }
        }
        #endregion
    }
}
