/*
 * Defines a workflow activity that sends an update request for a volume. It packs a volume name
 * and three integer sizes into an IBMUpdateRequest, sets the received connection's Method to POST
 * and hands both to Utility.MakeRequest. It depends on the IBMConnection produced by
 * IBMSVCConnection's session output. The boolean Status output is set to true once the request
 * call returns, and to false when anything in that sequence throws.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png"),
     DisplayName("Update Volume IBMSVC"),
     CustomDescriptionAttribute("Updates a  IBMSVC volume"),
     ActivityTreePathAttribute("Flowster Solutions/Storage/IBMSVC"),
     ShowInToolboxAttribute(true),
     Designer(typeof(CreateContactDesigner))]
    public sealed class UpdateVolume : RALVIDORActivityBase
    {
        #region Public Properties

        /// <summary>
        /// IBMSVC Connection object 
        /// </summary>
        [Category("Parameters"),
         DisplayName("Connection"),
         Description("IBMSVC Host connection.The Output from Connect to IBMSVC activity should be used as Input here"),
         DefaultValue(""),
         RequiredArgument(),
         Browsable(true),
         ShowDropDownAttribute(true),
         Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> IBMSVConnection { get; set; }

        [Category("Parameters"),
           DisplayName("Name"),
           Description("Enter the name of the volume to be updated"),
           DefaultValue(""),
           RequiredArgument(),
           Browsable(true),
           ShowDropDownAttribute(true),
           Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VolumeName { get; set; }

        /// <summary>
        /// Sizes are integers here but are sent as decimal strings; see the conversions in Execute.
        /// </summary>
        [Category("Parameters"),
           DisplayName("Snapshot Size"),
           Description("Enter size of the snapshot to be updated"),
           DefaultValue(""),
           RequiredArgument(),
           Browsable(true),
           ShowDropDownAttribute(true),
           Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> SnapshotSize { get; set; }

        [Category("Parameters"),
           DisplayName("Soft Size"),
           Description("Enter the virtual size of the volume"),
           DefaultValue(""),
           RequiredArgument(),
           Browsable(true),
           ShowDropDownAttribute(true),
           Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> SoftSize { get; set; }

        [Category("Parameters"),
           DisplayName("Hard Size"),
           Description("Enter the hard size of the volume"),
           DefaultValue(""),
           RequiredArgument(),
           Browsable(true),
           ShowDropDownAttribute(true),
           Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> HardSize { get; set; }

        /// <summary>
        /// True only means MakeRequest returned without throwing, and false is set by the inner
        /// catch. When Enabled is not exactly "Yes" it is never assigned.
        /// </summary>
        [Category("Read-Only Output"),
           DisplayName("Status"),
           Description("Outputs the status for the IBMSVC request"),
           ShowDropDownAttribute(true),
           Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Status { get; set; }



        #endregion

        /// <summary>
        /// Executed when Enable is true. Actual business logic should be put here.
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == (YesNoEditor.YesNo.Yes).ToString())
            {

                try
                {
                    // The inner handler turns any failure into a tracked message with the fixed
                    // connection text and Status false, without rethrowing. That includes a failed
                    // cast, a null connection or an error from MakeRequest. StopOnError applies
                    // only to exceptions raised by that handler itself.
                    try
                    {

                        // The request object is filled before the connection is touched, so a
                        // missing or wrong connection still fails inside the inner handler.
                        var request = new IBMUpdateRequest();
                        request.parameters = new UpdateParameters();
                        // Each size goes through int.ToString; for example a HardSize of 2048
                        // becomes hard_size "2048".
                        request.parameters.hard_size = HardSize.Get(context).ToString() ?? "";
                        // The name is passed unchanged, so a null name reaches the request as
                        // null.
                        request.parameters.name = VolumeName.Get(context);
                        request.parameters.soft_size = SoftSize.Get(context).ToString() ?? "";
                        request.parameters.snap_size = SnapshotSize.Get(context).ToString() ?? "";

                        //Make Call to change size of volume
                        var connection = (IBMConnection)IBMSVConnection.Get(context);
                        // Method is set on the connection object read from the input just before
                        // the call, so MakeRequest receives POST for this request.
                        connection.Method = "POST";                   
                        
                        // The call's result is not read; only whether it throws decides Status.
                        Utility.MakeRequest(connection, request);

                        Status.Set(context, true);
                        if (TrackOutputs == (YesNoEditor.YesNo.Yes).ToString())
                        {
                            // Success is tracked only when TrackOutputs is "Yes", while the
                            // failure branch below tracks unconditionally.
                            TrackData("Volume updated succesfully", "done", context);
                        }
                    }
                    catch (Exception ex)
                    {
                        TrackData(ex.Message, "Connection could not be established", context);
                        Status.Set(context, false);
                    }
                }
                catch (Exception ex)
                {
                    // Same message format as in the other activities; this is reached only if the
                    // inner catch's TrackData or Status.Set throws.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg = msg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }                    
                    TrackData("", msg, context);
                    if (StopOnError == (YesNoEditor.YesNo.Yes).ToString())
                    {
                        // Rethrowing faults the workflow when StopOnError is "Yes"; otherwise this
                        // error is only tracked.
                        throw new Exception(msg);
                    }
                }
            }
        }
    }
}
