/*
 * Reads a virtual machine's storage summary over an existing VMware connection. It returns the
 * committed, uncommitted and unshared byte counts as readable strings such as "1.5 KB". Execute
 * resolves the connection, builds a VirtualMachine reference from the converted VM argument, reads
 * Summary once and formats each count with BytesToString. When TrackOutputs is Yes it also traces
 * the summary's timestamp next to the three values; errors are always traced and are rethrown only
 * when StopOnError is Yes.
 */
using System;
using System.Activities;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using System.ComponentModel;
using VMware.Vim;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// Workflow activity whose work is all in Execute plus the static formatter BytesToString.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM Get Storage Usage")]
    [CustomDescription("Retrieves a subset of the storage information of this virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMGetStorageUsageDesigner))]
    public sealed class VMGetStorageUsage : RALVIDORActivityBase
    {
        public VMGetStorageUsage()
        {

        }

        #region Parameters

        #region Required
        /// <summary>
        /// Handed to Utils.PersistanceConnectionCheck for the live connection and to
        /// Utils.CloseConnection after a successful run.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Converted by VMwareSVC.getVMidFromCustomString before use; a null or empty value is
        /// rejected in Execute.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the ID of the virtual machine to retrieve the storage usage for (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VM { get; set; }
        #endregion

        #region Optional

        #endregion

        #endregion

        #region Output 


        /// <summary>
        /// Holds BytesToString text, a number rounded to two decimals plus a unit, so callers must
        /// parse it before doing arithmetic.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Commited")]
        [Description("Outputs the total storage space, committed to this virtual machine across all datastores")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputCommitted { get; set; }

        /// <summary>
        /// Same formatted text as OutputCommitted, built from Storage.Uncommitted.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Uncommitted")]
        [Description("Outputs the additional storage space, potentially used by this virtual machine on all datastores")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputUncommitted { get; set; }

        /// <summary>
        /// Same formatted text as OutputCommitted, built from Storage.Unshared.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Unshared")]
        [Description("Outputs the total storage space, occupied by the virtual machine across all datastores, that is not shared with any other virtual machine")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputUnshared { get; set; }

        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity does nothing, and all three outputs stay unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    VMwareSVC.Connect serviceConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference VMMoRef = new ManagedObjectReference();
                    VMMoRef.Type = "VirtualMachine";
                    VMMoRef.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));


                    // The exception thrown for a null or empty ID goes to the handler below, which
                    // traces it and rethrows only when StopOnError is Yes.
                    if (VM.Get(context) == null || VM.Get(context) == String.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // All three byte counts and the timestamp come from this single retrieved
                    // Summary.
                    VirtualMachineSummary vmSummary = ((VMware.Vim.VirtualMachine)serviceConnection.client.GetView(VMMoRef, null)).Summary;

                    // Each count is formatted once, and the same string is used both for the
                    // output and for tracing.
                    string committedSpace = BytesToString(vmSummary.Storage.Committed);
                    string unsharedSpace = BytesToString(vmSummary.Storage.Unshared);
                    string uncommittedSpace = BytesToString(vmSummary.Storage.Uncommitted);

                    OutputCommitted.Set(context, committedSpace);
                    OutputUnshared.Set(context, unsharedSpace);
                    OutputUncommitted.Set(context, uncommittedSpace);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The timestamp is traced but not exposed as an output.
                        TrackData("Time when values in this structure were last updated", vmSummary.Storage.Timestamp.ToString(), context);
                        TrackData("Total Committed Space", committedSpace, context);
                        TrackData("Total Uncommitted Space", uncommittedSpace, context);
                        TrackData("Total Unshared Space", unsharedSpace, context);
                    }

                    // Reached only when nothing above threw; the catch path does not close the
                    // connection.
                    Classes.Utils.CloseConnection(connection.Get(context), serviceConnection);
                }
                catch (Exception ex)
                {
                    // The message combines the exception text with the inner exception's full
                    // ToString, stack trace included, when one exists.
                    string errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    //If an inner exception is found, we need to retrieve that information as well
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)// The error could come from a different exception within our code. If this is the case, we will track that too
                        errMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", errMsg, context);

                    //If we are in the situation of stoping the process whenever there is an error,then we throw new exception.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Without StopOnError set to Yes, the failure is only traced and the
                        // outputs keep whatever was set before it.
                        throw new Exception(errMsg);
                    }


                }
            }
        }

        /// <summary>
        /// Picks a 1024-based unit as place = floor(log base 1024 of |byteCount|), then divides by
        /// 1024^place. For 1536 the log is about 1.06, so place is 1, 1536/1024 = 1.5, and the
        /// result is "1.5 KB". For the largest long the log is about 6.3, so place 6 (" EB") is the
        /// last suffix and stays in range.
        /// </summary>
        static String BytesToString(long byteCount)
        {
            String[] suf = { " B", " KB", " MB", " GB", " TB", " PB", " EB" }; //Longs run out around EB
            // Zero is handled first because Math.Log(0) is negative infinity, which cannot index
            // the suffix array.
            if (byteCount == 0)
                return "0" + suf[0];
            // The sign is removed for the logarithm and restored at the end, so -2048 becomes "-2
            // KB". For long.MinValue, Math.Abs throws OverflowException, which the catch in
            // Execute handles.
            long bytes = Math.Abs(byteCount);
            int place = Convert.ToInt32(Math.Floor(Math.Log(bytes, 1024)));
            double num = Math.Round(bytes / Math.Pow(1024, place), 2);
            // ToString uses the current culture, so the decimal separator can be a comma, as in
            // "1,5 KB".
            return (Math.Sign(byteCount) * num).ToString() + suf[place];
        }

    }
}
