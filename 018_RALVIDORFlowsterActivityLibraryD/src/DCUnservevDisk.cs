/*
 * Defines a workflow activity that unserves a virtual disk from a server or client host through
 * PowerShell. Execute decrypts the connection script taken from the incoming connection object. It
 * appends an Unserve-DcsVirtualDisk call naming the machine and the disk, adds the object's
 * disconnect text, and runs everything in a new PowerShell instance. Output is true when the run
 * records no errors and false when the try block throws. The failure is tracked and rethrown only
 * when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Management.Automation;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;
using System.Management.Automation.Runspaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Unserve vDisk")]
    [Flowster.Common.ActivityLibrary.Attributes.CustomDescriptionAttribute("Unserves virtual disks from a client host")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute("Flowster Solutions/Storage/DataCore")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolboxAttribute(true)]
    [Designer(typeof(DCUnservevDiskDesigner))]
    public sealed class DCUnservevDisk : RALVIDORActivityBase
    {
        #region Constructor
        public DCUnservevDisk()
        { }
        #endregion


        /// <summary>
        /// Execute casts this to DataCoreConnection. A wrong type throws there and is handled by
        /// the catch block, which sets Output to false.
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
        /// Sent as -VirtualDisk. A null value becomes an empty string, and single quotes are
        /// doubled.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("vDisk Name")]
        [Description("Enter the name for the vDisk")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Name { get; set; }

        /// <summary>
        /// Sent as -Machine, quoted the same way as Name.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Machine")]
        [Description("Enter the Computer name or ID that identifies a server or client host from which to unserve the virtual disk")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Machine { get; set; }

        /// <summary>
        /// True after a run without error records and false from the catch block. It stays unset
        /// when the activity is disabled.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the status of the unserving process. 'True' if succeeded, otherwise 'False' ")]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Main functionality
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {

            // Only the exact text "Yes" runs the activity. Otherwise nothing is executed and
            // Output is left unset.
            if (base.Enabled == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DataCoreConnection connDC = (DataCoreConnection)session.Get(context);
                    // The decrypted prefix comes first, so the unserve command runs in the session
                    // that prefix prepares, followed by the disconnect text.
                    string script = Decrypt.TripleDES(connDC.getDataCoreConnection(), Globals.GetString(Globals.lsb));
                    // Slot 0 is Machine and slot 1 is Name, the reverse of the order in which the
                    // properties are declared. A disk named Vol'2 is sent as 'Vol''2'.
                    script += string.Format(" Unserve-DcsVirtualDisk -Machine '{0}' -VirtualDisk '{1}' ; ", (Machine.Get(context) ?? string.Empty).Replace("'", "''"), (Name.Get(context) ?? string.Empty).Replace("'", "''"));
                    script += connDC.getDisconnectString();
                    // One PowerShell instance per run. HadErrors is copied before the runspace is
                    // closed and the instance disposed, and the returned objects are not used.
                    PowerShell psh = PowerShell.Create();
                    psh.AddScript(script);
                    Collection<PSObject> result = psh.Invoke();
                    var err = psh.HadErrors;
                    psh.Runspace.Close();
                    psh.Dispose();
                    // Any error record, from the unserve command or the disconnect text, produces
                    // this single fixed message.
                    if (err)
                    {
                        throw new Exception("The Virtual Disk could not be unserved");
                    }

                    // Reached only when no error records were written, so true means the whole
                    // script ran without errors.
                    this.Output.Set(context, true);
                    if (base.TrackOutputs == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("", "The Virtual Disk has been unserved", context);
                    }
                }
                catch (Exception e)
                {
                    // Output is set to false before the message is built, so it holds even if the
                    // exception is rethrown below.
                    Output.Set(context, false);
                    string s1 = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        s1 += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", s1, context);
                    // When StopOnError is not Yes, the failure is only tracked and the workflow
                    // continues with Output false.
                    if (base.StopOnError == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(s1);
                    }
                }
            }
        }
    }
}
