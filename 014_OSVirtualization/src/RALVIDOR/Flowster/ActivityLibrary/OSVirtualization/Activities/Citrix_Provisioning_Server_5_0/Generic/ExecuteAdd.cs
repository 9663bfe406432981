/*
 * Sends any ExecuteAdd command, with a list of name/value pairs entered by the user, to the
 * provisioning server and returns the resulting GUID. The record collection edited in the designer
 * is passed through base.OverwriteAttribute with the context and copied into a KeyValuePair array.
 * That array is sent with the command name over a CommandSetClient obtained from the session. The
 * reply message becomes OutputStatus and the out guid becomes OutputGUID, then the client is
 * closed with the same session. The Enabled, TrackOutputs and StopOnError switches gate running,
 * logging and rethrowing.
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

namespace RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Activities.Citrix_Provisioning_Server_5_0.Generic
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Execute Add")]
    [CustomDescription("Citrix PVS - SOAP ExecuteAdd")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server/Generic")]
    [Designer(typeof(ExecuteAddDesigner))]
    [ShowInToolbox(true)]
    public sealed class ExecuteAdd : RALVIDORActivityBase
    {
        /// <summary>
        /// Seeds an empty record collection so the collection editor has a list to add to, and
        /// defaults command to "AuthGroup" through the implicit string-to-InArgument conversion.
        /// </summary>
        public ExecuteAdd()
        {
            this.record = new ObservableCollection<NameValuePair>();
            this.command = "AuthGroup";
        }

        /// <summary>
        /// Choices come from ProvisioningAddOperationsEditor; being an InArgument, it can also be
        /// bound to a workflow expression.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Command")]
        [Description("ExecuteAdd command")]
        [Browsable(true)]
        [Editor(typeof(ProvisioningAddOperationsEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> command { get; set; }

        /// <summary>
        /// Not a workflow argument, so it is stored with the activity definition; Execute reads it
        /// only through OverwriteAttribute with the current context.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Record")]
        [Description("Enter parameters for ExecuteAdd command")]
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
        /// Receives the guid returned through the out parameter of the ExecuteAdd call.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output guid")]
        [Description("Outputs resulting GUID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputGUID
        {
            get;
            set;
        }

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
                    // This local shadows the record property; from here on, the list returned by
                    // OverwriteAttribute is what gets sent.
                    List<NameValuePair> record = base.OverwriteAttribute(context, this.record);
                    CommandSetClient commandClient = HelperPVS.CheckPersistanceConnection(session.Get(context));

                    string guid;

                    // The array is sized to the list count, and i starts at -1 and is incremented
                    // before each write. Three pairs therefore fill indexes 0, 1 and 2 in list
                    // order; duplicate names are copied as they are.
                    KeyValuePair<string, string>[] recordArr = new KeyValuePair<string, string>[record.Count];
                    int i = -1;
                    foreach (NameValuePair pair in record)
                    {
                        i++;
                        recordArr[i] = new KeyValuePair<string, string>(pair.Name, pair.Value);
                    }

                    // guid is assigned through the out parameter by the call, before the reply
                    // message is read and converted to a string.
                    string returnValue = (commandClient.ExecuteAdd(out guid, command.Get(context), recordArr)).message.ToString();

                    this.OutputStatus.Set(context, returnValue);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Output status", returnValue, context);
                    }

                    // Status and guid are tracked separately, each under its own label and each
                    // only when TrackOutputs is Yes.
                    this.OutputGUID.Set(context, guid);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Output guid", guid, context);
                    }

                    // Closes the client through the session it came from, after both outputs are
                    // set.
                    HelperPVS.CloseConnection(session.Get(context), commandClient);
                }
                catch (Exception ex)
                {
                    // The inner exception's ToString adds its type and stack trace to the tracked
                    // text.
                    string message = "An error has occurred. The error is \"" + ex.Message + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    }
                    base.TrackData("", message, context);

                    // Only when StopOnError is Yes is a new Exception with the composed text
                    // thrown; otherwise the workflow continues.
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
