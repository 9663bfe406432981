/*
 * Sends a byte array to a PVS SOAP operation, ImportDevices by default. Execute resolves the
 * client from the session argument and flattens the record pairs into a key/value array. It then
 * calls ExecuteRunByteArrayInput with the chosen command, those pairs and the input bytes. The
 * reply's message becomes OutputStatus. When TrackOutputs is Yes, it is tracked along with a fixed
 * success line. Errors are tracked as one message and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using YesNo = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo;

namespace RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Activities.Citrix_Provisioning_Server_5_0.Generic
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Execute RunByteArrayInput")]
    [CustomDescriptionAttribute("Citrix PVS - SOAP ExecuteRunByteArrayInput")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server/Generic")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers.ExecuteGetDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class ExecuteRunByteArrayInput : RALVIDORActivityBase
    {
        #region Activity Arguments

        /// <summary>
        /// Operation name for the input call, picked from the byte-array input operations editor;
        /// the constructor sets ImportDevices as its default.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Command")]
        [Description("ExecuteRunByteArrayOutput command")]
        [Browsable(true)]
        [Editor(typeof(ProvisioningByteArrayInputOperationsEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> command { get; set; }

        /// <summary>
        /// Passed to the SOAP call as is. It is not marked RequiredArgument, so a workflow may
        /// leave it unbound.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Input Array")]
        [Description("Enter the input as Byte array")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<byte[]> InputArray { get; set; }

        /// <summary>
        /// Named parameters of the operation. Each pair is copied into pars in collection order
        /// before the call.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Record")]
        [Description("Enter parameters for ExecuteRunByteArrayOutput command")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> record { get; set; }

        /// <summary>
        /// Session object from a connect activity, turned into a SOAP client by
        /// HelperPVS.CheckPersistanceConnection.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PVS Host connection.The Output from Connect to PVS activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Holds the reply's message text; assigned only when the call and its conversion to text
        /// succeed.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the activity execution result")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OutputStatus { get; set; }

        #endregion

        public ExecuteRunByteArrayInput()
        {
            record = new ObservableCollection<NameValuePair>();
            // ToString on a string literal returns the same text, and the value becomes a literal
            // default argument.
            this.command = "ImportDevices".ToString();
        }

        #region Best Practice Activity Execution

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as text with Yes; any other value makes the activity do nothing.
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    //////** overwrite attributes to accept list of strings or list of objects as parameters
                    List<NameValuePair> parameters = base.OverwriteAttribute(context, this.record);
                    var commandSetClient = HelperPVS.CheckPersistanceConnection(context.GetValue(session));
                    /////* Activity Inputs *////
                    var pars = new KeyValuePair<string, string>[parameters.Count];
                    // The counter starts at -1 and is incremented before use, so the first pair
                    // lands in pars[0] and the last in pars[Count-1].
                    var ipar = -1;
                    foreach (NameValuePair p in parameters)
                    {
                        ipar++;
                        pars[ipar] = new KeyValuePair<string, string>(p.Name, p.Value);
                    }

                    /////* Activity Outputs *////
                    var output = commandSetClient.ExecuteRunByteArrayInput(command.Get(context), pars, InputArray.Get(context)).message.ToString();
                    // A null message in the reply throws on ToString before this assignment and is
                    // handled by the catch block.
                    OutputStatus.Set(context, output);
                    /////* Activity track message *////
                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        // Tracked under Output status. The next check adds a fixed success line
                        // under Output, so a tracked run records two entries.
                        TrackData("Output status", output, context);
                    }
                    /////* Activity track validation message *////
                    if (TrackOutputs == YesNo.Yes.ToString()) { TrackData("Output", "Command executed succesfully", context); }
                }
                catch (Exception ex)
                {
                    string excp = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's full ToString, including its stack trace, is added
                    // only when it exists and is non-empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        excp += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", excp, context);
                    // The error is always tracked; throwing, which stops the workflow, happens
                    // only when StopOnError is Yes.
                    if (StopOnError == YesNo.Yes.ToString()) { throw new System.Exception(excp); }
                }
            }
        }


        #endregion
    }
}
