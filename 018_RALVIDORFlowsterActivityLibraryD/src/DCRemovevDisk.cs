/*
 * Defines a workflow activity that deletes one virtual disk by name through PowerShell. Execute
 * decrypts the connection script carried by the incoming connection object. It appends a
 * Remove-DcsVirtualDisk call for the given name and the object's disconnect text, then runs the
 * whole script in a new PowerShell instance. Output becomes true when the run reports no errors,
 * and false when anything in the try block throws. The error is tracked and rethrown only when
 * StopOnError is Yes.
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
    [DisplayName("Remove vDisk")]
    [Flowster.Common.ActivityLibrary.Attributes.CustomDescriptionAttribute("Removes a virtual disk from the configuration")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute("Flowster Solutions/Storage/DataCore")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolboxAttribute(true)]
    [Designer(typeof(DCRemovevDiskDesigner))]
    public sealed class DCRemovevDisk : RALVIDORActivityBase
    {
        #region Constructor
        public DCRemovevDisk()
        { }
        #endregion


        /// <summary>
        /// Execute casts this to DataCoreConnection. Any other object throws there, which ends in
        /// the catch block with Output set to false.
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
        /// A null value is sent as an empty name. Single quotes are doubled before the name is
        /// inserted into the script.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Virtual Disk Name")]
        [Description("Enter the name of the Virtual Disk")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> specifiedVDisk { get; set; }

        /// <summary>
        /// True only after a run without errors, and false from the catch block. It stays unset
        /// when the activity is disabled.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the status of the removing process. 'True' if deleted, otherwise 'False' ")]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Main functionality
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {

            // Disabled activities skip all work and leave Output unset.
            if (base.Enabled == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DataCoreConnection connDC = (DataCoreConnection)session.Get(context);
                    // The decryption key comes from Globals. The removal command is appended so
                    // that it runs after the connection prefix in the same script.
                    string script = Decrypt.TripleDES(connDC.getDataCoreConnection(), Globals.GetString(Globals.lsb));
                    // Doubling quotes keeps the name a single PowerShell literal: Disk'1 is sent
                    // as 'Disk''1'.
                    script += string.Format("Remove-DcsVirtualDisk -VirtualDisk '{0}' -Yes ; ", (specifiedVDisk.Get(context) ?? string.Empty).Replace("'", "''"));
                    script += connDC.getDisconnectString();
                    // HadErrors is captured before the runspace is closed and the instance
                    // disposed. Only that flag is checked afterwards, and the returned objects are
                    // not read.
                    PowerShell psh = PowerShell.Create();
                    psh.AddScript(script);
                    Collection<PSObject> result = psh.Invoke();
                    var err = psh.HadErrors;
                    psh.Runspace.Close();
                    psh.Dispose();
                    // Any error record sets HadErrors, including one raised by the disconnect
                    // text. Every such case leads to this one fixed message.
                    if (err)
                    {
                        throw new Exception("The specified Virtual Disk could not be removed");
                    } 

                    this.Output.Set(context, true);
                    if (base.TrackOutputs == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("", "The Virtual Disk has been removed", context);
                    }
                }
                catch (Exception e)
                {
                    // Output is set to false before the message is built, so it is false whether
                    // or not the exception is rethrown.
                    this.Output.Set(context, false);
                    string s1 = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        s1 += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", s1, context);
                    // With StopOnError other than Yes, the failure is only tracked and the
                    // workflow moves on.
                    if (base.StopOnError == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(s1);
                    }
                }
            }
        }
    }
}
