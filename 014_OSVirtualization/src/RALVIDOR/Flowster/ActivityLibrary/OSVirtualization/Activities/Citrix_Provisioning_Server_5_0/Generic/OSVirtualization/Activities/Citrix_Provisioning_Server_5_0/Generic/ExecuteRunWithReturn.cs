/*
 * Sends an ExecuteRunWithReturn command with name/value pairs entered by the user, and exposes
 * both the returned text and the status message. The record is passed through OverwriteAttribute
 * with the context, and its pairs are copied into an array. The call goes over a CommandSetClient
 * taken from the session; then the outputs are set and the client is closed with the same session.
 * Enabled gates execution, TrackOutputs controls logging of the status, and StopOnError decides
 * whether a tracked failure is rethrown.
 */
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Activities.Citrix_Provisioning_Server_5_0.Generic.OSVirtualization.Activities.Citrix_Provisioning_Server_5_0.Generic
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("Execute Run With Return")]
    [CustomDescription("Citrix PVS - SOAP executeRunWithReturn")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server/Generic")]
    [Designer(typeof(ExecuteRunDesigner))]
    [ShowInToolbox(true)]
    public sealed class ExecuteRunWithReturn : RALVIDORActivityBase
    {
        /// <summary>
        /// Starts with an empty record list, and command defaults to the name of the ExportDevice
        /// value from the enumeration inside the editor type bound to the command property.
        /// </summary>
        public ExecuteRunWithReturn()
        {
            this.record = new ObservableCollection<NameValuePair>();
            this.command = ProvisioningRunWithReturnOperationsEditor.ProvisioningRunWithReturnOperations.ExportDevice.ToString();
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Command")]
        [Description("ExecuteRunWithReturn command")]
        [Browsable(true)]
        [Editor(typeof(ProvisioningRunWithReturnOperationsEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> command { get; set; }

        /// <summary>
        /// Stored with the activity definition rather than as an argument, so its values reach
        /// Execute only through OverwriteAttribute.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Record")]
        [Description("Enter parameters for ExecuteRunWithReturn command")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> record { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PVS Host connection.The Output from Connect to PVS activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the out result string of the command, kept apart from OutputStatus, which carries
        /// the reply message.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output result")]
        [Description("Outputs the activity command result")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputResult { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the activity execution result")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputStatus { get; set; }

        #region Main Execute

        protected override void Execute(NativeActivityContext context)
        {

            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // This local shadows the record property, so the list returned by
                    // OverwriteAttribute is what is sent.
                    List<NameValuePair> record = base.OverwriteAttribute(context, this.record);
                    CommandSetClient commandClient = HelperPVS.CheckPersistanceConnection(session.Get(context));

                    string result;

                    // i is pre-incremented from -1, so pairs land at index 0 upward in list order;
                    // an empty record sends an empty array.
                    KeyValuePair<string, string>[] recordArr = new KeyValuePair<string, string>[record.Count];
                    int i = -1;
                    foreach (NameValuePair pair in record)
                    {
                        i++;
                        recordArr[i] = new KeyValuePair<string, string>(pair.Name, pair.Value);
                    }

                    // result is filled through the out parameter, and retVal carries the status
                    // message.
                    MapiReturn retVal = commandClient.ExecuteRunWithReturn(out result, command.Get(context), recordArr);

                    // OutputResult is set on every successful call but is never passed to
                    // TrackData, unlike the status.
                    this.OutputResult.Set(context, result);

                    string message = retVal.message.ToString();

                    this.OutputStatus.Set(context, message);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The tracked value is read back from OutputStatus and equals the message
                        // just set.
                        base.TrackData("Output status", this.OutputStatus.Get(context).ToString(), context);
                    }

                    // Closes the client through the same session, after both outputs are set.
                    HelperPVS.CloseConnection(session.Get(context), commandClient);
                }
                catch (Exception ex)
                {
                    // The inner exception's ToString includes its type and stack trace.
                    string message = "An error has occurred. The error is \"" + ex.Message + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    }
                    base.TrackData("", message, context);

                    // A new Exception with only the composed text is thrown when StopOnError is
                    // Yes; otherwise execution continues after tracking.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {

                        throw new Exception(message);
                    }

                }
            }
        }
        #endregion
    }
}
