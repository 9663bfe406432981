/*
 * Runs a PVS SOAP operation that returns bytes, ArchiveAuditTrail by default. Execute resolves the
 * client from the session argument and flattens the record pairs. It then calls
 * ExecuteRunByteArrayOutput, which hands the bytes back through an out parameter and returns a
 * reply whose message becomes OutputStatus. Both outputs are set only after the call returns, and
 * only the status text is tracked. Errors are turned into one tracked message and rethrown only
 * when StopOnError is Yes.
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
    [DisplayName("Execute RunByteArrayOutput")]
    [CustomDescriptionAttribute("Citrix PVS - SOAP ExecuteRunByteArrayOutput")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server/Generic")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers.ExecuteGetDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class ExecuteRunByteArrayOutput : RALVIDORActivityBase
    {
        #region Activity Arguments

        /// <summary>
        /// Operation name, picked from the byte-array output operations editor; the constructor
        /// sets ArchiveAuditTrail as its default.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Command")]
        [Description("ExecuteRunByteArrayOutput command")]
        [Browsable(true)]
        [Editor(typeof(ProvisioningByteArrayOutputOperationsEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> command { get; set; }

        /// <summary>
        /// Named parameters of the operation, flattened into pars before the call.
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

        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the activity execution result")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OutputStatus { get; set; }

        /// <summary>
        /// Receives the bytes from the call's out parameter. They are never tracked; only the
        /// status text is.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Byte Array")]
        [Description("Outputs the activity execution byte array result")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<byte[]> OutputByteArray { get; set; }

        #endregion

        public ExecuteRunByteArrayOutput()
        {
            record = new ObservableCollection<NameValuePair>();
            // The literal's ToString returns the same text, which becomes the default command
            // argument.
            this.command = "ArchiveAuditTrail".ToString();
        }

        #region Best Practice Activity Execution

        protected override void Execute(NativeActivityContext context)
        {
            // Compared as text with Yes; any other value skips the call, and neither output is
            // set.
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    //////** overwrite attributes to accept list of strings or list of objects as parameters
                    List<NameValuePair> parameters = base.OverwriteAttribute(context, this.record);
                    var commandSetClient = HelperPVS.CheckPersistanceConnection(context.GetValue(session));
                    // Left unassigned here because the out parameter of the SOAP call must assign
                    // it before the call returns.
                    byte[] output1;
                    /////* Activity Inputs *////
                    var pars = new KeyValuePair<string, string>[parameters.Count];
                    // Starting at -1 and incrementing before each store puts n pairs into slots 0
                    // to n-1; one pair x,1 gives pars[0]=(x,1).
                    var ipar = -1;
                    foreach (NameValuePair p in parameters)
                    {
                        ipar++;
                        pars[ipar] = new KeyValuePair<string, string>(p.Name, p.Value);
                    }

                    /////* Activity Outputs *////
                    var output = commandSetClient.ExecuteRunByteArrayOutput(out output1, command.Get(context), pars).message.ToString();
                    // Both outputs are set only after the call and the message conversion succeed.
                    // An exception in either leaves both unassigned by this run.
                    OutputStatus.Set(context, output);
                    OutputByteArray.Set(context, output1);
                    /////* Activity track message *////
                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        TrackData("Output status", output, context);
                    }
                }
                catch (Exception ex)
                {
                    string excp = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's ToString, with its stack trace, is appended only when
                    // present and non-empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        excp += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", excp, context);
                    // Any value other than Yes keeps the workflow running after the error is
                    // tracked; Yes throws a new Exception holding the combined text.
                    if (StopOnError == YesNo.Yes.ToString()) { throw new System.Exception(excp); }
                }
            }
        }


        #endregion
    }
}
