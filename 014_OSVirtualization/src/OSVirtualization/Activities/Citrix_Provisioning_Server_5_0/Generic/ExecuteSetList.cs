/*
 * Runs the provisioning server's SOAP executeSetList call as a workflow activity. It turns the
 * designer-entered record pairs into an array and passes them, together with a caller-supplied
 * jagged array of records, to the client from the session. Only the response message comes back,
 * and it is written to OutputStatus. As in the other activities, the connection is closed on
 * success only, and failures are tracked and rethrown only when StopOnError is "Yes".
 */
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers;
using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace OSVirtualization.Activities.Citrix_Provisioning_Server_5_0.Generic
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Execute Set List")]
    [CustomDescription("Citrix PVS - SOAP executeSetList")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server/Generic")]
    [Designer(typeof(ExecuteSetDesigner))]
    [ShowInToolbox(true)]
    public sealed class ExecuteSetList : RALVIDORActivityBase
    {
        public ExecuteSetList()
        {
            // Keeping record non-null means the dialog editor and OverwriteAttribute always
            // receive a collection.
            record = new ObservableCollection<NameValuePair>();
            // A fixed default command. Any other string is sent to the server as typed.
            command = "DeviceBootstraps".ToString();
        }
         
        #region Inputs definisions

        #region command property

        /// <summary>
        /// executeSetList command
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Command")]
        [Description("ExecuteSetList command")]
        [Browsable(true)]
        [Editor(typeof(ProvisioningExecuteSetListOperationsEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> command
        {
            get;
            set;
        }
        #endregion

        #region record property
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Record")]
        [Description("Enter parameters for ExecuteSetList command")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> record
        {
            get;
            set;
        }
        #endregion

        #region fields property
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Fields")]
        [Description("Enter fields for ExecuteSetList command")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<KeyValuePair<string, string>[][]> fields
        {
            // The value is passed to the client unchanged, with no splitting or checks. Its type
            // matches ExecuteInfo's OutputResults, so that output can be bound here directly.
            get;
            set;
        }
        #endregion

        #region session property
        /// <summary>
        /// PVS Host connection.The Output from Connect to PVS activity should be used as Input here
        /// </summary>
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
        #endregion

        #endregion

        #region Outputs definition

        #region OutputStatus property
        /// <summary>
        /// Outputs activity execution status.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the activity execution result")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputStatus
        {
            get;
            set;
        }
        #endregion

        #endregion

        /// <summary>
        /// This does nothing unless Enabled is "Yes". The steps are: resolve the record, get the
        /// client, convert the pairs, call, set the status, track it if asked, then close. An
        /// exception skips the close and goes to the catch.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    List<NameValuePair> recordParameter = OverwriteAttribute(context, record);
                    CommandSetClient client = HelperPVS.CheckPersistanceConnection(this.session.Get(context));

                    KeyValuePair<string, string>[] recordParams = new KeyValuePair<string, string>[recordParameter.Count];

                    // Pre-incrementing from -1 fills the array from index 0 in list order. An
                    // empty record sends a zero-length array.
                    int i = -1;
                    foreach (NameValuePair par in recordParameter)
                    {
                        i++;
                        recordParams[i] = new KeyValuePair<string, string>(par.Name, par.Value);
                    }

                    // Unlike executeInfo there is no out parameter here. Only the response message
                    // is used.
                    var output = client.ExecuteSetList(this.command.Get(context), recordParams, this.fields.Get(context));

                    string status = output.message.ToString();
                    OutputStatus.Set(context, status);

                    // The status is tracked only when TrackOutputs is "Yes". It is always written
                    // to OutputStatus.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Output status", status, context);
                    }

                    HelperPVS.CloseConnection(this.session.Get(context), client); 
                }
                catch (Exception ex)
                {
                    // The tracked message includes the inner exception text when there is one. It
                    // is raised again as a plain Exception only when StopOnError is "Yes";
                    // otherwise execution continues and OutputStatus may be left unset.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; ;
                    }
                    this.TrackData("", message, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
            }
          }
        }
    }
}
