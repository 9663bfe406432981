/*
 * Runs the provisioning server's SOAP executeInfo call as a workflow activity and publishes what
 * it returns. At run time it takes the designer-entered record pairs, an optional comma-separated
 * field list and a session object. It gets a CommandSetClient from the session, sends the command
 * with those inputs, and writes the response message to OutputStatus and the returned records to
 * OutputResults. The connection is closed only after a successful run. Errors are tracked and
 * rethrown only when StopOnError is "Yes".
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("Execute Info")]
    [CustomDescription("Citrix PVS - SOAP executeInfo")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server/Generic")]
    [Designer(typeof(ExecuteRunDesigner))]
    [ShowInToolbox(true)]
    public sealed class ExecuteInfo : RALVIDORActivityBase
    {
        public ExecuteInfo()
        {
            // Starting with an empty collection keeps record non-null, so both the dialog editor
            // and OverwriteAttribute at run time get a collection rather than null.
            record = new ObservableCollection<NameValuePair>();
            // The default command is the enum member's name as text, implicitly wrapped in an
            // InArgument<string>. Any other command string is passed to the server unchanged.
            command = ProvisioningInfoOperationsEditor.ProvisioningInfoOperations.BootstrapsInfo.ToString();
        }
         
        #region Inputs definisions

        #region command property

        /// <summary>
        /// available operations
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Command")]
        [Description("ExecuteInfo command")]
        [Browsable(true)]
        [Editor(typeof(ProvisioningInfoOperationsEditor), typeof(ExtendedPropertyValueEditor))]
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
        [Description("Enter parameters for ExecuteInfo command")]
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
        [Category("Parameters")]
        [DisplayName("Fields")]
        [Description("Enter fields(separated by ,) for ExecuteInfo command")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Fields
        {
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

        #region OutputResults property
        /// <summary>
        /// Outputs the result. Type KeyValuePair<string,string> []
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output records")]
        [Description("Outputs the activity execution result records. Type KeyValuePair<string, string>[][]")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<KeyValuePair<string, string>[][]> OutputResults
        {
            // The outer array holds the returned records, and each inner array holds one record's
            // name/value pairs. It is whatever the client's out parameter held, which may be null.
            get;
            set;
        }
        #endregion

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
        /// Nothing happens unless Enabled is "Yes". The steps run in this order: resolve the
        /// record, get the client from the session, build the parameter and field arrays, call the
        /// server, set the outputs, track, then close. The close is reached only on success,
        /// because any exception jumps straight to the catch.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    List<NameValuePair> recordParameter = OverwriteAttribute(context, record);
                    CommandSetClient client = HelperPVS.CheckPersistanceConnection(this.session.Get(context));

                    KeyValuePair<string, string>[] parameters = new KeyValuePair<string, string>[recordParameter.Count];

                    // i starts at -1 and is incremented before use, so the first pair lands at
                    // index 0 and the pairs keep the list's order. Three entries fill indexes 0, 1
                    // and 2 of an array sized exactly to the count.
                    int i = -1;
                    foreach (NameValuePair par in recordParameter)
                    {
                        i++;
                        parameters[i] = new KeyValuePair<string, string>(par.Name, par.Value);
                    }
                    List<string> fields = new List<string>();

                    if (this.Fields.Get(context) != null)
                    {
                        // Splits on commas only, without trimming. "Name,Description" gives
                        // ["Name","Description"], while "Name, Description" keeps the leading
                        // space in " Description". An empty string gives one empty entry, and a
                        // null Fields sends an empty array.
                        fields.AddRange(this.Fields.Get(context).Split(',')); //specify the Fields
                    }

                    //executeInfo operation
                    var output = client.ExecuteInfo(out KeyValuePair<string, string>[][] operationRecords, 
                        this.command.Get(context), parameters, fields.ToArray());

                    // The status is the response message as text. The records are stored even when
                    // the out value is null.
                    string status = output.message.ToString();
                    OutputStatus.Set(context, status);
                    OutputResults.Set(context, operationRecords);

                    // Tracking reads the values back from the outputs and logs every field of
                    // every record as its own "Key : Value" entry. Two records of five fields give
                    // ten entries.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Output status ", OutputStatus.Get(context).ToString(), context);
                        if (operationRecords != null)
                        {
                            if (operationRecords != null)
                                foreach (KeyValuePair<string, string>[] set in this.OutputResults.Get(context))
                                {
                                    foreach (KeyValuePair<string, string> rec in set)
                                    {
                                        this.TrackData("Output record ", rec.Key + " : " + rec.Value, context);
                                    }
                                }
                        }
                    }

                    HelperPVS.CloseConnection(this.session.Get(context), client); 
                }
                catch (Exception ex)
                {
                    // The message carries the exception text plus, when present, the full inner
                    // exception string. It is always tracked. It is raised again as a new plain
                    // Exception only when StopOnError is "Yes"; otherwise the workflow continues,
                    // and any output not yet set stays unset.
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
