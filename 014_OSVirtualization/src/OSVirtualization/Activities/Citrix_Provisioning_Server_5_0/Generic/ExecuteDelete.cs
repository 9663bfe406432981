/*
 * Workflow activity that sends a delete command with name-value parameters to a PVS server's SOAP
 * command set and reports the reply message. At run time Execute gets a client from the Connection
 * argument through HelperPVS and copies the Record pairs into a key-value array. It calls
 * ExecuteDelete with the chosen Command, writes the reply message to OutputStatus, optionally
 * tracks it, and then closes the connection through HelperPVS. Any exception becomes a tracked
 * error message, and it is rethrown only when StopOnError is Yes.
 */
namespace OSVirtualization.Activities.Citrix_Provisioning_Server_5_0.Generic
{
    using System;
    using System.Activities;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Collections.ObjectModel;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers;
    using System.Activities.Presentation.PropertyEditing;

    [DisplayName("Execute Delete")]
    [CustomDescriptionAttribute("Citrix PVS - SOAP executeDelete")]
    [ShowInToolbox(true)]
    [Designer(typeof(ExecuteDeleteDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [ActivityTreePath("Flowster Solutions/OS Virtualization/Citrix Provisioning Server/Generic")]
    public sealed class ExecuteDelete : RALVIDORActivityBase
	{
        public ExecuteDelete()
        {
            // Record starts as an empty list rather than null, so a new activity carries no delete
            // parameters.
            this.record = new ObservableCollection<NameValuePair>();
            // The string literal converts implicitly to an InArgument<string>, so the command
            // defaults to AuthGroup until it is changed.
            this.command = "AuthGroup";
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Command")]
        [Description("ExecuteDelete command")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ProvisioningDeleteOperationsEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> command { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Record")]
        [Description("Enter parameters for ExecuteDelete command")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> record { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PVS Host connection.The Output from Connect to PVS activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the activity execution result")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputStatus { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the Yes enum name; any other value skips the whole
            // body and leaves OutputStatus unset.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    List<NameValuePair> propInfo = base.OverwriteAttribute(context, record);

                    RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.SOAP.CommandSetClient pvsClient = RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes.HelperPVS.CheckPersistanceConnection(session.Get(context));

                    // The array is sized to the list, and index starts at -1 and is raised before
                    // each write, so n pairs fill slots 0 to n-1 in list order; with two pairs,
                    // for example, the slots are 0 and 1.
                    KeyValuePair<string, string>[] parameters=new KeyValuePair<string,string>[propInfo.Count];                    
                    int index=-1;

                    foreach (NameValuePair inParam in propInfo)
                    {                        
                        index = index + 1;
                        parameters[index] = new KeyValuePair<string, string>(inParam.Name, inParam.Value);
                    }

                    // Only the reply's message field is kept as the status string; the rest of the
                    // returned object is dropped.
                    string retVal = pvsClient.ExecuteDelete(command.Get(context), parameters).message.ToString();
                    OutputStatus.Set(context, retVal);

                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Output status", retVal, context);
                    }

                    // This runs only after the status is set; an exception in any earlier step
                    // jumps straight to the catch block.
                    RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes.HelperPVS.CloseConnection(session.Get(context), pvsClient);
                }
                catch (System.Exception exc)
                {
                    string message = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";

                    // When there is an inner exception, its full ToString text, which includes
                    // type and stack details, is appended on a new line.
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }

                    // The error is tracked with an empty label whether or not the workflow then
                    // stops.
                    this.TrackData("", message, context);

                    // Otherwise the error is swallowed and OutputStatus stays unset; when this
                    // test passes, a new Exception that carries only the built message text is
                    // thrown.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new System.Exception(message);
                }
            }
        }
    }
}
