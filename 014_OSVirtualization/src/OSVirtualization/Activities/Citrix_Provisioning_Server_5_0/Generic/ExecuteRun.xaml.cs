/*
 * A workflow activity sends one Citrix PVS executeRun command through the SOAP client, takes its
 * parameters from a name/value grid and returns the service's message as text. Execute first
 * evaluates the grid so that bound variables resolve, then turns the session object into a client
 * through HelperPVS. It copies each pair in grid order into a key/value array, calls ExecuteRun
 * with the command name and stores the reply message in OutputStatus. Failures become one combined
 * message, which is tracked and then rethrown or swallowed depending on StopOnError.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.Generic;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes;

namespace OSVirtualization.Activities.Citrix_Provisioning_Server_5_0.Generic
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [System.ComponentModel.DisplayName("Execute Run")]
    [CustomDescriptionAttribute("Citrix PVS - SOAP executeRun")]
    [System.ComponentModel.Designer(typeof(ExecuteRunDesigner))]
    [ActivityTreePathAttribute("Flowster Solutions/OS Virtualization/Citrix Provisioning Server/Generic")]
    [ShowInToolboxAttribute(true)]
    public sealed class ExecuteRun : RALVIDORActivityBase
    {
        /// <summary>
        /// The record grid starts empty and the command defaults to the PushVDiskSecurity operation
        /// name; the string assignment becomes a constant InArgument&lt;string&gt; through implicit
        /// conversion.
        /// </summary>
        public ExecuteRun()
        {
            record = new ObservableCollection<NameValuePair>();
            command = ProvisioningRunOperationsEditor.ProvisioningRunOperations.PushVDiskSecurity.ToString();
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Command")]
        [Description("ExecuteRun command")]
        [Browsable(true)]
        [Editor(typeof(ProvisioningRunOperationsEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> command { get; set; }

        /// <summary>
        /// The grid is a plain collection rather than an InArgument, so its entries are resolved
        /// only by the OverwriteAttribute call at run time.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Record")]
        [Description("Enter parameters for ExecuteRun command")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> record { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PVS Host connection." +
        "The Output from Connect to PVS activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the activity execution result")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputStatus { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // The body runs only when Enabled holds the text of YesNo.No; any other value skips
            // the activity and leaves OutputStatus unset.
            if (Enabled.Equals(YesNoEditor.YesNo.No.ToString()))
            {
                try
                {
                    // to allow variables this parameter must be evaluated here in 
                    // execute method. Otherwise variables does not get evaluated and 
                    // all check conditions (such as string.IsNullOrEmpty) inside 'Execute' always get
                    // false because the value has not been evaluated yet.
                    List<NameValuePair> recordInputCollection = OverwriteAttribute(context, record);

                    CommandSetClient CommandSetClient = HelperPVS.CheckPersistanceConnection(session.Get(context));
                    // The array length equals the evaluated entry count, so an empty grid sends a
                    // zero-length array.
                    KeyValuePair<string, string>[] rowCollection = new KeyValuePair<string, string>[recordInputCollection.Count];
                    // The counter starts at -1 and is incremented before each store, so entries
                    // land at positions 0 to Count-1 in grid order; three pairs, for example, fill
                    // indexes 0, 1 and 2.
                    int indx = -1;
                    foreach (NameValuePair nvp in recordInputCollection)
                    {
                        indx++;
                        rowCollection[indx] = new KeyValuePair<string, string>(nvp.Name, nvp.Value);
                    }
                    // Only the message of the result is kept; its return code is not inspected
                    // here, so the output is whatever text the service returns.
                    string OutputValue = CommandSetClient.ExecuteRun(command.Get(context), rowCollection).message.ToString();
                    OutputStatus.Set(context, OutputValue);

                    if (TrackOutputs.Equals(YesNoEditor.YesNo.No.ToString()))
                    {
                        // This reads back the value just stored, so the tracked text equals
                        // OutputValue.
                        TrackData("Output status", OutputStatus.Get(context).ToString(), context);
                    }
                }
                catch (Exception ex)
                {
                    string ErrMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception is rendered with ToString, so its type and stack trace
                    // are added as well as its message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        ErrMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", ErrMsg, context);

                    // The rethrown exception carries only the combined text; with any other
                    // StopOnError value the error is only tracked and execution continues.
                    if (StopOnError.Equals(YesNoEditor.YesNo.No.ToString()))
                    {
                        throw new Exception(ErrMsg);
                    }
                }
            }
        }


    }
}
