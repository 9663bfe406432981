/*
 * Moves the storage source of a DataCore virtual disk into another disk pool by running
 * Move-DcsVirtualDiskSource through PowerShell, and returns the cmdlet's result as text. Execute
 * joins three parts into one script and runs it once in a new PowerShell instance: the decrypted
 * connection text from the session, the move command with escaped names, and the connection's
 * disconnect text. Failures are tracked, and they are rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.Metadata;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using RALVIDOR.Helpers.Cryptography;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Management.Automation;
using System.Management.Automation.Language;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    /// <summary>
    /// Workflow activity registered under the DataCore toolbox path; its run-time work happens in
    /// Execute.
    /// </summary>
    [Designer(typeof(DCMoveVDiskDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.add_Dir_16x16.png")]
    [DisplayName("Move vDisk")]
    [CustomDescription("Moves a storage source (logical disk) used in a mirrored virtual disk with a storage source from another disk pool on the same server.")]
    [ActivityTreePath("Flowster Solutions/Storage/DataCore")]
    [ShowInToolbox(true)]
    public sealed class DCMoveVDisk : RALVIDORActivityBase
    {
        public DCMoveVDisk()
            : base()
        {
        }

        /// <summary>
        /// Execute casts this value to DataCoreConnection, so it must be the object produced by a
        /// connect activity; a wrong type fails inside the try block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session
        {
            get;
            set;
        }

        /// <summary>
        /// Only a string is taken here; it is passed, single-quoted and escaped, as -VirtualDisk.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("vDisk Name")]
        [Description("Enter the VirtualDiskData object, name or ID that identifies the virtual disk which should have the storage source moved")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Name
        {
            get;
            set;
        }

        [Category("Parameters")]
        [DisplayName("Disk Pool Name")]
        [Description("Enter the Name or ID that identifies the disk pool where the storage source of the vDisk is moved. To resolve by name, it must be unique to the server group")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> DiskPoolName
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the text of the cmdlet's returned object, taken from BaseObject.ToString().
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the VirtualDiskData, object that identifies and describes the virtual disk")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> Output
        {
            get;
            set;
        }

        /// <summary>
        /// Doubles embedded single quotes so the value cannot end the quoted PowerShell literal
        /// early; null becomes ''.
        /// </summary>
        private static string EscapeQuoted(string value)
        {
            return value == null ? string.Empty : CodeGeneration.EscapeSingleQuotedStringContent(value);
        }

        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity skips all work and leaves Output unset.
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DataCoreConnection dataCoreConnection = (DataCoreConnection)session.Get(context);

                    // The decrypted connection text starts the script, so the move runs inside the
                    // session it opens.
                    String script = Decrypt.TripleDES(dataCoreConnection.getDataCoreConnection(), Globals.GetString(Globals.lsb));

                    // The leading space keeps the command apart from the connection text, and
                    // $Result writes the cmdlet's return value to the pipeline for Invoke.
                    script += $" $Result = Move-DcsVirtualDiskSource -VirtualDisk '{EscapeQuoted(Name.Get(context))}' -Pool '{EscapeQuoted(DiskPoolName.Get(context))}'; $Result; ";

                    // Closing the session is appended last, after the move has run.
                    script += dataCoreConnection.getDisconnectString();

                    // A fresh instance runs the whole script; results are held in the collection
                    // before the runspace is closed and disposed.
                    PowerShell powerShellInstance = PowerShell.Create();
                    powerShellInstance.AddScript(script);
                    Collection<PSObject> result = powerShellInstance.Invoke();
                    powerShellInstance.Runspace.Close();
                    powerShellInstance.Dispose();

                    // Each returned object overwrites Output, so only the last one's text remains.
                    // An empty result leaves Output unset and raises no error.
                    foreach (PSObject obj in result)
                    {
                        Output.Set(context, obj.BaseObject.ToString());
                    }

                    // Tracks whatever value was just set on Output, under an empty key.
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", Output.Get(context), context);
                    }
                }
                catch (Exception ex)
                {
                    // Wraps the message and adds the inner exception's full text when one exists.
                    String tmpErrorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        tmpErrorMsg = tmpErrorMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", tmpErrorMsg, context);

                    // StopOnError Yes turns the tracked error into a workflow fault; otherwise the
                    // activity completes quietly.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(tmpErrorMsg);
                    }
                }
            }
        }
    }
}
