/*
 * Defines a workflow activity that removes one port from a registered client through PowerShell.
 * Execute decrypts the connection script held by the incoming connection object. It adds a
 * Remove-DcsClientPort call built from the Port and Client values, followed by the object's
 * disconnect text, and runs the result in a new PowerShell instance. OutputStatus is true when
 * that run records no errors and false when any step in the try block throws. Errors are always
 * tracked but stop the workflow only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Management.Automation;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;
using System.Management.Automation.Runspaces;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes;
using RALVIDOR.Helpers.Cryptography;


namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Unregister Host")]
    [Flowster.Common.ActivityLibrary.Attributes.CustomDescriptionAttribute("Unregisters a port from a client")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute("Flowster Solutions/Storage/DataCore")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolboxAttribute(true)]
    [Designer(typeof(DCUnregisterHostDesigner))]
    public sealed class DCUnregisterHost : RALVIDORActivityBase
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public DCUnregisterHost()
        { }

        /// <summary>
        /// Must be a DataCoreConnection at run time. A different object makes the cast in Execute
        /// throw, which sets OutputStatus to false in the catch block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [System.ComponentModel.Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Sent as the -Client argument. Null becomes an empty string and single quotes are
        /// doubled.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Client")]
        [Description("Enter the Name or ID of the client. The client must be registered and exist in the configuration")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Client { get; set; }

        /// <summary>
        /// Sent as the -Port argument, quoted in the same way as Client.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Port")]
        [Description("Enter theScsiPortData object, name, ID, or address that identifies a port to remove")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Port { get; set; }

        /// <summary>
        /// True after a run with no error records and false from the catch block. It is not set
        /// when the activity is disabled.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the register status")]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputStatus { get; set; }

        /// <summary>
        /// Main functionality
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {

            // YesNoEditor is reachable unqualified through the ParameterEditors using directive.
            // Anything other than "Yes" skips the whole activity.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DataCoreConnection connDC = (DataCoreConnection)session.Get(context);
                    // The decrypted prefix comes first and the port removal runs after it, in the
                    // same script and session.
                    string script = Decrypt.TripleDES(connDC.getDataCoreConnection(), Globals.GetString(Globals.lsb));
                    // Format slot 0 takes Port and slot 1 takes Client, matching the parameter
                    // order in the command text. A client named Host'A is sent as 'Host''A'.
                    script += string.Format("Remove-DcsClientPort -Port '{0}' -Client '{1}' ;", (Port.Get(context) ?? string.Empty).Replace("'", "''"), (Client.Get(context) ?? string.Empty).Replace("'", "''"));
                    script += connDC.getDisconnectString();
                    // Each run gets its own PowerShell instance. The error flag is read before the
                    // runspace is closed and the instance disposed.
                    PowerShell psh = PowerShell.Create();
                    psh.AddScript(script);
                    Collection<PSObject> result = psh.Invoke();
                    var err = psh.HadErrors;
                    psh.Runspace.Close();
                    psh.Dispose();
                    // Any error record during the run, from the command or from the disconnect
                    // text, ends here with the same fixed message.
                    if (err)
                    {
                        throw new Exception("The Host could not be unregistered");
                    }
                       
                    // Set only when the check above passes, so true means the script raised no
                    // error records.
                    this.OutputStatus.Set(context, true);
                    if (base.TrackOutputs == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("", "The Host has been unregistered", context); 
                    }
                }
                catch (Exception e)
                {
                    // OutputStatus is set to false first, so the value is in place both when the
                    // workflow continues and when the exception is rethrown.
                    this.OutputStatus.Set(context, false);
                    string s1 = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        s1 += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    // The message is tracked with an empty name, whatever the StopOnError setting.
                    base.TrackData("", s1, context);
                    if (base.StopOnError == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(s1);
                    }
                }
            }
        }
    }
}
