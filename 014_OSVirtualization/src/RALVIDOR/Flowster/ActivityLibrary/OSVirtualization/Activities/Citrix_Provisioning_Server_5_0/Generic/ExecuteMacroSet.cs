/*
 * Runs one macro transaction on a PVS SOAP service from a workflow. Execute reads the name/value
 * collections edited in the designer and the workflow arguments. It flattens the collections into
 * key/value arrays and wraps them, with the command, name, records and extension data, in a single
 * TransactionCommand. It sends that command through the client resolved from the session argument
 * and writes the reply's message to OutputStatus, tracking it when asked. It then passes the
 * session and client to HelperPVS.CloseConnection. Any exception becomes one tracked text message
 * and is rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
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
    [DisplayName("Execute MacroSet")]
    [CustomDescriptionAttribute("Citrix PVS - SOAP ExecuteMacroSet")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server/Generic")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers.ExecuteGetDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class ExecuteMacroSet : RALVIDORActivityBase
    {
        #region Activity Arguments

        /// <summary>
        /// Parameter pairs edited in the designer. Execute passes them through OverwriteAttribute
        /// and copies each one into parameters_. The constructor creates this collection empty so
        /// the editor has something to fill.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Parameters")]
        [Description("Enter parameters for ExecuteMacroSet command")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> record { get; set; }

        /// <summary>
        /// Records arrive already as an array of key/value arrays and go to records_ as they are,
        /// without the flattening applied to record and field.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Records")]
        [Description("Enter records for ExecuteMacroSet command")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<KeyValuePair<string, string>[][]> records { get; set; }

        /// <summary>
        /// Field pairs, flattened into fields_ the same way as record; unlike record, the
        /// constructor does not create this collection.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Fields")]
        [Description("Enter fields for ExecuteMacroSet command")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> field { get; set; }

        /// <summary>
        /// Cast to ExtensionDataObject when the command is built. A null value passes the cast,
        /// while a value of any other type throws InvalidCastException, which the catch block
        /// handles like any other error.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Command")]
        [Description("Extension data object")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> ExtensionData { get; set; }

        /// <summary>
        /// Sent as command_ of the single transaction; the constructor sets Macro as its default.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Command")]
        [Description("Enter ExecuteMacroSet command")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> command { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Enter ExecuteMacroSet name")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> name { get; set; }

        /// <summary>
        /// Session object produced by a connect activity. Execute reads it twice: once to get the
        /// client and once when closing it.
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
        /// Assigned only on the success path, after the SOAP call returns; a disabled run or a
        /// swallowed error does not set it here.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the activity execution result")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OutputStatus { get; set; }

        #endregion

        public ExecuteMacroSet()
        {
            record = new ObservableCollection<NameValuePair>();

            // The string is implicitly converted to an InArgument<string> literal, giving a
            // default that a workflow author can replace.
            this.command = "Macro";
        }

        #region Best Practice Activity Execution

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled holds text, so it is compared with the enum name Yes. Any other value skips
            // the whole body, leaving no call made and no output set.
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    //////** overwrite attributes to accept list of strings or list of objects as parameters
                    List<NameValuePair> parameters = base.OverwriteAttribute(context, this.record);
                    List<NameValuePair> fields = base.OverwriteAttribute(context, this.field);
                    var commandSetClient = HelperPVS.CheckPersistanceConnection(context.GetValue(session));
                    /////* Activity Inputs *////
                    var pars = new KeyValuePair<string, string>[parameters.Count];
                    // The index starts at -1 and is incremented before each store, so n pairs fill
                    // slots 0 to n-1 in collection order. For example, a,1 then b,2 gives
                    // pars[0]=(a,1) and pars[1]=(b,2).
                    var ipar = -1;
                    foreach (NameValuePair p in parameters)
                    {
                        ipar++;
                        pars[ipar] = new KeyValuePair<string, string>(p.Name, p.Value);
                    }
                    var flds = new KeyValuePair<string, string>[fields.Count];
                    // Same fill pattern as pars, sized to fields.Count so each field pair gets
                    // exactly one slot.
                    var ifld = -1;
                    foreach (NameValuePair f in fields)
                    {
                        ifld++;
                        flds[ifld] = new KeyValuePair<string, string>(f.Name, f.Value);
                    }

                    // Only one TransactionCommand is sent, so the macro set built here always
                    // holds a single command made from this activity's arguments.
                    var commandSet = new TransactionCommand[]
                    {
                        new TransactionCommand() {command_ = command.Get(context), parameters_ = pars, fields_ = flds, name_ = name.Get(context), records_= records.Get(context), ExtensionData = (ExtensionDataObject)ExtensionData.Get(context)}
                    };
                    /////* Activity Outputs *////
                    var output = commandSetClient.ExecuteMacroSet(commandSet).message.ToString();
                    // output is the text of the reply's message; a null message throws on ToString
                    // before this point and ends in the catch block.
                    OutputStatus.Set(context, output);
                    /////* Activity track message *////
                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        TrackData("Output status", output, context);
                    }

                    // Closing comes after the output is set and tracked. It runs only when every
                    // earlier step succeeded, because an exception jumps straight to the catch
                    // block.
                    HelperPVS.CloseConnection(context.GetValue(session), commandSetClient);
                }
                catch (Exception ex)
                {
                    string excp = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's ToString includes its type and stack trace. It is
                    // appended only when present and non-empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        excp += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", excp, context);
                    // Any StopOnError value other than Yes only tracks the error, and the workflow
                    // continues. Otherwise a new Exception carrying the combined text is thrown,
                    // without the caught exception attached as its inner exception.
                    if (StopOnError == YesNo.Yes.ToString()) { throw new System.Exception(excp); }
                }
            }
        }


        #endregion
    }
}
