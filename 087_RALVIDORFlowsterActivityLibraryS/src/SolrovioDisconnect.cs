/*
 * Ends use of a Solrovio connection inside the workflow by setting its Connection argument to
 * null, without any call to the Solrovio service. It tracks "Disconnected" when output tracking is
 * on. If setting the argument fails, it tracks "Cannot disconnect" and rethrows under StopOnError.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Solrovio.Activities
{
    using System;
    using System.Activities;
    using System.ComponentModel;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

    [ShowInToolbox(true)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Solrovio.Designers.DisconnectDesigner))]
    [ActivityTreePath("Flowster Solutions/Deployment/Solrovio")]
    [CustomDescription("Solrovio disconnect")]
    [DisplayName("Solrovio disconnect")]
    public sealed class SolrovioDisconnect : RALVIDORActivityBase
    {
        /// <summary>
        /// Bound to the URL;loginId Output of ConnectToSolrovio, and typed as object so that
        /// binding matches.
        /// </summary>
        [DisplayName("Connection")]
        [Description("Solrovio connection. The Output from Connect to Solrovio activity should be used as Input here")]
        [RequiredArgument]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<System.Object> InputConnection { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // As in the other Solrovio activities, Enabled must equal the text of YesNo.Yes, or
            // nothing happens, not even tracking.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    InputConnection.Set(context, null);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", "Disconnected", context);
                    }
                }
                catch (Exception ex)
                {
                    // Tracked under "Output", the same key as the success path, so only the
                    // tracked text tells the two outcomes apart.
                    TrackData("Output", "Cannot disconnect", context);

                    // The caught exception is rethrown as it is, without the wrapped message that
                    // the other two activities build.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw ex;
                    }
                }
            }
        }
    }
}
