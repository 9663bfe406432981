/*
 * Workflow activity that ends the workflow's use of an SCCM connection by clearing its connection
 * argument and tracking the outcome.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect from SCCM")]

    [CustomDescription("SCCM disconnect from System Center Configuration Manager")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [Designer(typeof(Flowster.ActivityLibrary.CISCOUCS.Designers.DisconnectDesigner))]

    [ShowInToolbox(true)]

    public sealed class SCCMDiconnect : RALVIDORActivityBase
    {
        public SCCMDiconnect() 
        {
        }
        
        #region InputConnection

        /// <summary>
        /// Connection produced by the connect activity; Execute does nothing with it except clear
        /// this argument.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(DialogPropertyValueEditor))]
        public InArgument<object> InputConnection { get; set; }
        #endregion

        /// <summary>
        /// Runs only when Enabled is Yes; any other value makes the activity a no-op.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {

            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Sets the argument's value in this context to null; no method is invoked on
                    // the connection object itself.
                    InputConnection.Set(context, null);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) this.TrackData("Output", "Disconnected", context);
                }
                catch (Exception ex)
                {
                    // Failure is tracked under the Output key, unlike the empty key used by the
                    // other SCCM activities. The caught exception object is rethrown only when
                    // StopOnError is Yes.
                    this.TrackData("Output", "Cannot disconnect", context); if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw ex;
                }
            }
        }



    }
}
