/*
 * Collects memory, disk and CPU figures from a Unix host by running three shell commands and
 * splitting their text output into the activity's string out-arguments. Execute first decrypts a
 * password, then picks one of two paths. If a Linux execution agent connection is available and no
 * input connection is bound, each command goes through the agent and the method returns early.
 * Otherwise it gets an SSH client from the bound connection, runs the same commands, and hands the
 * connection back to Helper at the end. On any exception it tracks the error text, and it rethrows
 * only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SSH.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.LinuxExecutionAgent;
namespace RALVIDOR.Flowster.ActivityLibrary.SSH
{
    /// <summary>
    /// These attributes place the activity in the designer toolbox under the UNIX Server tree, with
    /// its icon, name and designer.
    /// </summary>
    [ActivityTreePath("Flowster Solutions/UNIX Server")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [DisplayName("Get Server State")]
    [CustomDescription("Get Server state")]
    [ShowInToolbox(true)]
    [Designer(typeof(LinuxInfoDesigner))]
    public sealed class GetServerState : RALVIDORActivityBase
    {
        public GetServerState()
        {

        }
        #region Parameters

        /// <summary>
        /// A null value here, together with an available agent connection, selects the agent path
        /// in Execute. Any other value is passed to Helper.CheckPersistanceConnection to obtain the
        /// SSH client.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Input")]
        [Description("SSH connection. If the activity it is not executed with Linux Execution Agents, then the output from an SSH Connection activity should be used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> InputConnection { get; set; }

        /// <summary>
        /// This value is read only on the agent path, where it is passed with the decrypted
        /// password to every LinuxExecutionAgentCall.Run. The SSH path never reads it.
        /// </summary>
        [Description(@"Enter Unix machine username.")]
        [Category("Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Agent Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Execute uses this only when PasswordBinding evaluates to null. It always goes through
        /// Decrypt.TripleDES, so it is expected to hold encrypted text.
        /// </summary>
        [Description(@"Enter the password for the Unix machine username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// When bound to a non-null value, this takes precedence over Password. It is decrypted the
        /// same way.
        /// </summary>
        [Description(@"Bind to a variable containing the encrypted password for the Unix machine host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Agent Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        #endregion Parameters

        #region "ReadOnly Output"

        /// <summary>
        /// This is set only on the agent path, and it receives the raw text of the free command
        /// before that text is split. The SSH path never assigns it.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output an LinuxStats Object")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("OutputDiskFree")]
        [Description("Outputs the disk free memory(MB)")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputDiskFree { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("OutputFreeMemory")]
        [Description("Outputs the free memory(MB)")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputMemoryFree { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("OutputCPULoad")]
        [Description("Outputs the cpu load(%)")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> CPULoad { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("OutputUsedMemory")]
        [Description("Outputs used memory(MB)")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> MemoryUsed { get; set; }

        /// <summary>
        /// This receives token index 1 of the free output, the column after the "Mem:" label.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("OutputTotalMemory")]
        [Description("Outputs used memory(MB)")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> MemoryTotal { get; set; }

        /// <summary>
        /// Disk outputs come from df -h, so values carry unit suffixes such as "50G" rather than
        /// plain numbers.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("OutputDiskSize")]
        [Description("Outputs disk size(MB)")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> DiskSize { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("OutputDiskUsed")]
        [Description("Outputs disk memory used(MB)")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> DiskUsed { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("OutputDiskUsedPercentage")]
        [Description("Outputs disk memory used percentage")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputDiskUsedPercentage { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("OutputDiskAvailable")]
        [Description("Outputs the available disk memory(MB)")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputDiskAvailable { get; set; }
        #endregion "ReadOnly Output"


        /// <summary>
        /// Overriding of Execute method - Do not change its signature
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string with the Yes editor value. Any other value makes the
            // activity do nothing at all.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try

                {
                    // If PasswordBinding yields null, the designer-entered Password is decrypted.
                    // Otherwise the bound value is decrypted. Both use TripleDES with a string
                    // taken from Globals.
                    string passwordVar = "";

                    if (PasswordBinding.Get(context) == null)
                    {
                        passwordVar = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        passwordVar = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    var cmdoutput = "";

                    // Both conditions must hold for the agent path. An agent connection with an
                    // explicit InputConnection still falls through to the SSH path below.
                    if (LinuxExecutionAgentCall.LinuxExecutionAgentConnection(context) && InputConnection.Get(context) == null)
                    {
                        // free -m prints a row such as "Mem: 7821 3120 2400 ...". grep keeps only
                        // that row.
                        cmdoutput = LinuxExecutionAgentCall.Run("free -m | grep Mem:", Username.Get(context), passwordVar);

                        Output.Set(context, cmdoutput);
                        // This single stats object collects the memory, disk and CPU values from
                        // all three commands.
                        LinuxStats stats = new LinuxStats();
                        if (cmdoutput != null)
                        {

                            // Splitting on spaces with empty entries removed makes "Mem:   7821
                            // 3120  2400" become ["Mem:","7821","3120","2400"]. Index 1 is total,
                            // index 2 is used and index 3 is free.
                            String[] mem = cmdoutput.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                            stats.MemoryTotal = mem[1];
                            stats.MemoryUsed = mem[2];
                            stats.MemoryFree = mem[3];

                            MemoryTotal.Set(context, stats.MemoryTotal);
                            MemoryUsed.Set(context, stats.MemoryUsed);
                            OutputMemoryFree.Set(context, stats.MemoryFree);

                            // Tracking repeats each value as a labelled "Output" record. It
                            // happens only when TrackOutputs is the string Yes.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Output", $"Total Memory(MB):{stats.MemoryTotal}", context);
                                TrackData("Output", $"Used Memory(MB):{stats.MemoryUsed}", context);
                                TrackData("Output", $"Free Memory(MB):{stats.MemoryFree}", context);
                            }
                        }

                        // Every df line for a device-mapper volume is kept. Tokens 1 to 4 are the
                        // Size, Used, Avail and Use% columns of the first matching line, for
                        // example "/dev/mapper/root 50G 20G 30G 40% /" gives "50G", "20G", "30G"
                        // and "40%".
                        cmdoutput = LinuxExecutionAgentCall.Run("df -h | grep /dev/mapper", Username.Get(context), passwordVar);

                        if (cmdoutput != null)
                        {
                            // The split is on spaces only, so when several lines match, later
                            // lines run on after the first line's last column. Indices 1 to 4 stay
                            // on the first line.
                            String[] disk = cmdoutput.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                            stats.DiskSize = disk[1];
                            stats.DiskUsed = disk[2];
                            stats.DiskAvailable = disk[3];
                            stats.DiskUsePercentage = disk[4];

                            DiskSize.Set(context, stats.DiskSize);
                            DiskUsed.Set(context, stats.DiskUsed);
                            OutputDiskAvailable.Set(context, stats.DiskAvailable);
                            OutputDiskUsedPercentage.Set(context, stats.DiskUsePercentage);

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Output", $"Disk Size(MB):{stats.DiskSize}", context);
                                TrackData("Output", $"Disk Used(MB):{stats.DiskUsed}", context);
                                TrackData("Output", $"Disk Available(MB):{stats.DiskAvailable}", context);
                                TrackData("Output", $"Disk PercentageUse(%):{stats.DiskUsePercentage}", context);
                            }
                        }

                        // The awk script treats the row whose third field contains "CPU" as the
                        // header and records the column index of "%idle". On the row whose third
                        // field is "all" it prints 100 minus that column, so an idle value of 92.5
                        // gives "7.5".
                        var cpuinfocmd = LinuxExecutionAgentCall.Run("mpstat | awk '$3 ~ /CPU/ { for(i=1;i<=NF;i++) { if ($i ~ /%idle/) field=i } } $3 ~ /all/ { print 100 - $field }'", Username.Get(context), passwordVar);

                        if (cpuinfocmd != null)
                        {
                            // The CPU text is stored exactly as returned, without parsing or
                            // trimming.
                            stats.CpuLoad = cpuinfocmd;
                            CPULoad.Set(context, stats.CpuLoad);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Output", $"CPU Load(%):{stats.CpuLoad}", context);
                            }
                        }
                        // The agent path ends here, so the connection handling and the commands
                        // below are skipped.
                        return;
                    }


                    // Helper turns the bound InputConnection into a connection object. That object
                    // is passed back to Helper.CloseConnection after the three commands.
                    var connection = Helper.CheckPersistanceConnection(InputConnection.Get(context));

                    var client = connection.SshClient;

                    // The SSH path runs the same three commands as the agent path, and parses and
                    // tracks the results the same way. The difference is that it reads each
                    // command's text from Result.
                    var cmd = client.RunCommand("free -m | grep Mem:");

                    LinuxStats sta = new LinuxStats();

                    if (cmd != null)
                    {

                        // This uses the same token layout as the agent path: index 1 is total,
                        // index 2 is used and index 3 is free from the Mem row.
                        String[] mem = cmd.Result.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        sta.MemoryTotal = mem[1];
                        sta.MemoryUsed = mem[2];
                        sta.MemoryFree = mem[3];

                        MemoryTotal.Set(context, sta.MemoryTotal);
                        MemoryUsed.Set(context, sta.MemoryUsed);
                        OutputMemoryFree.Set(context, sta.MemoryFree);

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output", $"Total Memory(MB):{sta.MemoryTotal}", context);
                            TrackData("Output", $"Used Memory(MB):{sta.MemoryUsed}", context);
                            TrackData("Output", $"Free Memory(MB):{sta.MemoryFree}", context);
                        }
                    }

                    // This uses the same df filter as the agent path. Tokens 1 to 4 of the first
                    // matching line become size, used, available and use percentage.
                    var cmddisk = client.RunCommand("df -h | grep /dev/mapper");

                    if (cmddisk != null)
                    {
                        String[] disk = cmddisk.Result.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                        sta.DiskSize = disk[1];
                        sta.DiskUsed = disk[2];
                        sta.DiskAvailable = disk[3];
                        sta.DiskUsePercentage = disk[4];

                        DiskSize.Set(context, sta.DiskSize);
                        DiskUsed.Set(context, sta.DiskUsed);
                        OutputDiskAvailable.Set(context, sta.DiskAvailable);
                        OutputDiskUsedPercentage.Set(context, sta.DiskUsePercentage);

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output", $"Disk Size(MB):{sta.DiskSize}", context);
                            TrackData("Output", $"Disk Used(MB):{sta.DiskUsed}", context);
                            TrackData("Output", $"Disk Available(MB):{sta.DiskAvailable}", context);
                            TrackData("Output", $"Disk PercentageUse(%):{sta.DiskUsePercentage}", context);
                        }
                    }

                    // The script is identical to the one on the agent path. It prints 100 minus
                    // the idle percentage from mpstat's "all" row.
                    String cpuinfo = @"mpstat | awk '$3 ~ /CPU/ { for(i=1;i<=NF;i++) { if ($i ~ /%idle/) field=i } } $3 ~ /all/ { print 100 - $field }'";

                    var cpucmd = client.RunCommand(cpuinfo);

                    if (cpucmd != null)
                    {
                        // The command's Result text is copied into CpuLoad unchanged.
                        sta.CpuLoad = cpucmd.Result;
                        CPULoad.Set(context, sta.CpuLoad);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output", $"CPU Load(%):{sta.CpuLoad}", context);
                        }
                    }
                    // This is reached only when all three commands finish without throwing. Both
                    // the original input and the resolved connection are handed to Helper.
                    Helper.CloseConnection(InputConnection.Get(context), connection);
                }
                catch (Exception e)
                {
                    // The bare exception message is tracked first. The fuller message built below
                    // is tracked as a separate record.
                    TrackData("", "Error: " + e.Message, context);

                    String msg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    // The inner exception's full ToString text, including its stack trace, is
                    // appended only when that text is non-empty.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        msg = msg + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", msg, context);
                    // When StopOnError is not Yes, the exception is swallowed. Execute then
                    // returns normally, and any outputs not yet set stay unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the composed message text. The original
                        // exception is not attached as its inner exception.
                        throw new Exception(msg);
                    }
                }
            }
        }
    }
}
