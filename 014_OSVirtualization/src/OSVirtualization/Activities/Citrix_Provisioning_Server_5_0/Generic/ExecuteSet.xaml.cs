/*
 * A workflow activity sends one Citrix PVS executeSet command through the SOAP client and returns
 * the service's reply message as text. Two name/value grids, record and field, are evaluated at
 * run time so that bound variables resolve. Each grid is copied in order into its own key/value
 * array, and both arrays go with the command name to ExecuteSet. The message is stored in
 * OutputStatus, optionally tracked, and the client is then handed back to HelperPVS to close.
 * Failures become one combined message, which is tracked and then rethrown or swallowed depending
 * on StopOnError.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [System.ComponentModel.DisplayName("Execute Set")]
    [CustomDescriptionAttribute("Citrix PVS - SOAP executeSet")]
    [System.ComponentModel.Designer(typeof(ExecuteSetDesigner))]
    [ActivityTreePathAttribute("Flowster Solutions/OS Virtualization/Citrix Provisioning Server/Generic")]
    [ShowInToolboxAttribute(true)]
    public sealed class ExecuteSet : RALVIDORActivityBase
    {
        /// <summary>
        /// Both grids start empty, and the command defaults to the name AuthGroup, which becomes a
        /// constant InArgument&lt;string&gt; through implicit conversion.
        /// </summary>
        public ExecuteSet()
        {
            record = new ObservableCollection<NameValuePair>();
            field = new ObservableCollection<NameValuePair>();
            command = "AuthGroup";
        }

        /// <summary>
        /// The command text is passed unchanged as the first ExecuteSet argument.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Command")]
        [Description("ExecuteDelete command")]
        [Browsable(true)]
        [Editor(typeof(ProvisioningDeleteOperationsEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> command { get; set; }

        /// <summary>
        /// Record pairs become the second ExecuteSet argument, in the order they appear in the
        /// grid.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Record")]
        [Description("Enter parameters for ExecuteSet command")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> record { get; set; }

        /// <summary>
        /// Field pairs become the third ExecuteSet argument, kept separate from the record pairs.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Fields")]
        [Description("Enter fields for ExecuteSet command")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> field { get; set; }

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
                    // to allow variables all these two parameters must be evaluated here in 
                    // execute method. Otherwise variables does not get evaluated and 
                    // all check conditions (such as string.IsNullOrEmpty) inside 'Execute' always get
                    // false because the value has not been evaluated yet.
                    List<NameValuePair> recordInputCollection = OverwriteAttribute(context, record);
                    // Both grids are evaluated before the session is turned into a client, so a
                    // failure in either happens before any service call.
                    List<NameValuePair> fieldInputCollection = OverwriteAttribute(context, field);

                    CommandSetClient CommandSetClient = HelperPVS.CheckPersistanceConnection(session.Get(context));
                    // The array is sized to the evaluated record count, so an empty grid sends a
                    // zero-length array.
                    KeyValuePair<string, string>[] rowCollection = new KeyValuePair<string, string>[recordInputCollection.Count];
                    int indx = -1;
                    foreach (NameValuePair nvp in recordInputCollection)
                    {
                        indx++;
                        rowCollection[indx] = new KeyValuePair<string, string>(nvp.Name, nvp.Value);
                    }
                    // Resetting the shared counter is required. Without it, the second loop would
                    // start from the last record index: with two records, the first field would go
                    // to index 2, which is past the end of a two-element fieldCollection.
                    indx = -1;
                    KeyValuePair<string, string>[] fieldCollection = new KeyValuePair<string, string>[fieldInputCollection.Count];
                    foreach (NameValuePair nvp in fieldInputCollection)
                    {
                        indx++;
                        fieldCollection[indx] = new KeyValuePair<string, string>(nvp.Name, nvp.Value);
                    }
                    // Only the reply message is kept; the return code is not inspected here.
                    string OutputValue = CommandSetClient.ExecuteSet(command.Get(context), rowCollection, fieldCollection).message.ToString();
                    OutputStatus.Set(context, OutputValue);

                    if (TrackOutputs.Equals(YesNoEditor.YesNo.No.ToString()))
                    {
                        TrackData("Output status", OutputValue, context);
                    }



                    // Closing happens only on the normal path; an exception thrown earlier jumps
                    // to the catch and skips this call.
                    HelperPVS.CloseConnection(session.Get(context), CommandSetClient);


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
                    // StopOnError value the error is only tracked and the workflow continues.
                    if (StopOnError.Equals(YesNoEditor.YesNo.No.ToString()))
                    {
                        throw new Exception(ErrMsg);
                    }
                }
            }
        }


    }
}
