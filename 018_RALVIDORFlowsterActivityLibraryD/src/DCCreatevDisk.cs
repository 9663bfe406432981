/*
 * Creates a mirrored DataCore virtual disk from two servers and two pools by running a PowerShell
 * script, then returns the disk's caption and first host ID. Execute takes the connection object
 * passed in from an earlier activity and decrypts its stored text, which forms the start of the
 * script. It then appends an Add-DcsVirtualDisk call with every user value escaped for single
 * quotes, two statements that echo the caption and FirstHostId, and the connection's disconnect
 * text. The two echoed values, in that order, become the output arguments. Nothing runs unless
 * Enabled is Yes, and any failure is tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Management.Automation.Language;
using System.Activities;
using System.ComponentModel;
using System.Management.Automation.Runspaces;
using System.Security;
using RALVIDOR.Helpers.Cryptography;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.DCenter;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DataCore.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;

namespace RALVIDOR.Flowster.ActivityLibrary.DataCore.Activities
{
    /// <summary>
    /// Class that creates a vDisk from a DataCore Storage Server. 
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png"),
    DisplayName("Create vDisk"), CustomDescription("Creates a mirrored virtual disk"),
    ActivityTreePath("Flowster Solutions/Storage/DataCore"), ShowInToolbox(true),
    Designer(typeof(DCCreatevDiskDesigner))]
    public sealed class DCCreatevDisk : RALVIDORActivityBase
    {
        /// <summary>
        /// Presets the redundancy argument to the enum member's name, "True", which bool.TryParse
        /// accepts, so a newly placed activity adds -EnableRedundancy unless the user changes the
        /// value.
        /// </summary>
        public DCCreatevDisk()
        {
            boolFlag = TrueFalseEditor.TrueFalse.True.ToString();
        }

        #region Input parameters for activity

        /// <summary>
        /// dataCoreConnection stores the return value from function connect to DCenter.
        /// </summary>
        [Category("Parameters"), DisplayName("Connection")]
        [Description("DataCore Connection. The Output from Connect To DataCore activity should be used as Input for this parameter.")]
        [DefaultValue(""), RequiredArgument, Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Inserted between single quotes after escaping, so a quote in the name cannot end the
        /// script argument early.
        /// </summary>
        [Category("Parameters"), DisplayName("vDisk Name")]
        [Description("Enter the name for the new vDisk")]
        [RequiredArgument]
        [DefaultValue(""), Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Name { get; set; }

        /// <summary>
        /// Passed through as text to -Size, for example '5 GB'; the activity does not parse or
        /// check the unit itself.
        /// </summary>
        [Category("Parameters"), DisplayName("vDisk Size")]
        [Description("Enter the size for the new vDisk. E.g. '5 GB'")]
        [RequiredArgument]
        [DefaultValue(""), Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Size { get; set; }

        /// <summary>
        /// Kept as text and parsed in Execute, so empty, "False" or unparsable text all leave the
        /// redundancy switch out without raising an error.
        /// </summary>
        [Category("Parameters"), DisplayName("Enable Redundancy")]
        [Description("Specify the Redundancy flag whether to create redundant mirror paths between servers")]
        [Editor(typeof(TrueFalseEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true), DefaultValue(""), Browsable(true)]
        public InArgument<string> boolFlag { get; set; }

        /// <summary>
        /// Becomes the -FirstServer argument, escaped like the other string inputs.
        /// </summary>
        [Category("Parameters"), DisplayName("First Server Name")]
        [Description("Enter the Computer name or ID of the server with the first storage source (FirstPassThroughDisk or FirstDiskPool parameters) used in a mirrored disk. The computer name must be unique or the name must be fully qualified")]
        [RequiredArgument]
        [DefaultValue(""), Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FirstServer { get; set; }

        /// <summary>
        /// Becomes the -SecondServer argument.
        /// </summary>
        [Category("Parameters"), DisplayName("Second Server Name")]
        [Description("Enter the Computer name or ID of the server with the second storage source (SecondPassThroughDisk or SecondDiskPool parameters) used in a mirrored disk. The computer name must be unique or the name must be fully qualified")]
        [RequiredArgument]
        [DefaultValue(""), Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SecondServer { get; set; }

        /// <summary>
        /// Becomes the -FirstPool argument.
        /// </summary>
        [Category("Parameters"), DisplayName("First Pool")]
        [Description("Enter the Name or ID of the disk pool to use as the first storage source of a mirrored virtual disk. To resolve by name, the name must be unique to the server group or the server must be specified")]
        [RequiredArgument]
        [DefaultValue(""), Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FirstPool { get; set; }

        /// <summary>
        /// Becomes the -SecondPool argument.
        /// </summary>
        [Category("Parameters"), DisplayName("Second Pool")]
        [Description("Enter the Name or ID of the disk pool to use as the second storage source of a mirrored virtual disk. To resolve by name, the name must be unique to the server group or the server must be specified")]
        [RequiredArgument]
        [DefaultValue(""), Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SecondPool { get; set; }

        #endregion

        #region Output parameters

        /// <summary>
        /// This variable stores the Caption Name of the new vDisk Mirror Path
        /// </summary>        
        [Category("Read-Only Output"), DisplayName("Output Caption")]
        [Description("Outputs the Caption Name of the created vDisk")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputCaption { get; set; }

        /// <summary>
        /// This variable stores the Id of the host that the Mirror Path was added to in the FirstHostId member.
        /// </summary>        
        [Category("Read-Only Output"), DisplayName("Output FirstHostID")]
        [Description("Outputs the first host ID of the created vDisk")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputFirstHostID { get; set; }

        #endregion

        /// <summary>
        /// Escapes a value for use inside a single-quoted PowerShell string.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            // Null or empty input is returned unchanged, and string.Format writes null as nothing,
            // so the cmdlet receives '' for that parameter. Other input goes through the
            // PowerShell helper that doubles single quotes, for example disk's becomes disk''s.
            return string.IsNullOrEmpty(value) ? value : CodeGeneration.EscapeSingleQuotedStringContent(value);
        }

        /// <summary>
        /// Add a Mirror Path to the virtual disk
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // When the activity is disabled it does nothing, and the outputs stay unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    Collection<string> result = new Collection<string>();
                    // If the connection argument is not a DataCoreConnection, the cast throws, and
                    // the catch block below handles it like any other failure.
                    DataCoreConnection dataCoreConnection = (DataCoreConnection)session.Get(context);
                    // The decrypted connection text is used as the script prefix, and every later
                    // statement is appended to it. The second argument comes from
                    // Globals.GetString(Globals.lsb).
                    string script = Decrypt.TripleDES((dataCoreConnection.getDataCoreConnection()), Globals.GetString(Globals.lsb));

                    //Check if redundancy flag is true
                    string redundancy = string.Empty;
                    bool EnableRedundancy;
                    // bool.TryParse ignores case and surrounding whitespace, so "true" and " True
                    // " both turn the switch on.
                    if (!string.IsNullOrEmpty(boolFlag.Get(context)) && bool.TryParse(boolFlag.Get(context), out EnableRedundancy))
                    {
                        redundancy = EnableRedundancy ? "-EnableRedundancy " : string.Empty;
                    }

                    // {6} is either "-EnableRedundancy " or empty. For example, with pools P1 and
                    // P2 and the flag set, the statement ends "-SecondPool 'P2' -EnableRedundancy
                    // ;". The closing semicolon keeps the appended statements separate.
                    script += string.Format(" $vDisk = Add-DcsVirtualDisk -Name '{0}' -Size '{1}' -FirstServer '{2}' -SecondServer '{3}' -FirstPool '{4}' -SecondPool '{5}' {6};  ",
                        EscapeQuotes(Name.Get(context)), EscapeQuotes(Size.Get(context)), EscapeQuotes(FirstServer.Get(context)), EscapeQuotes(SecondServer.Get(context)), EscapeQuotes(FirstPool.Get(context)), EscapeQuotes(SecondPool.Get(context)), redundancy);

                    // Assignments write nothing to the pipeline, so these two echoes are meant to
                    // be the only output: the caption first, then FirstHostId. The result[0] and
                    // result[1] mapping below depends on this order.
                    script += "$vDiskName = $vDisk.Caption; $vDiskName;" +
                        "  $FirstHostID =  $vDisk.FirstHostId;  $FirstHostID;";
                    // The disconnect text is appended last, so it runs after the disk is created.
                    // If it writes output, those items are counted too.
                    script += dataCoreConnection.getDisconnectString();

                    PowerShell PowerShellInstance = PowerShell.Create();
                    PowerShellInstance.AddScript(script);
                    // Terminating errors throw from Invoke and go straight to the catch block.
                    // Non-terminating errors only show up through HadErrors, which is read before
                    // the instance is disposed.
                    Collection<PSObject> PSOutput = PowerShellInstance.Invoke();
                    bool hadErrors = PowerShellInstance.HadErrors;
                    PowerShellInstance.Runspace.Close();
                    PowerShellInstance.Dispose();

                    // Any recorded error ends the step with this fixed message, whatever the
                    // cmdlets returned.
                    if (hadErrors)
                    {
                        throw new Exception("The vDisk could not be created");
                    }

                    foreach (PSObject outputItem in PSOutput)
                    {
                        // Each output object is stored as the string form of its underlying
                        // object.
                        result.Add(outputItem.BaseObject.ToString());
                    }

                    // Exactly two items are needed. Any other count, for example an extra line
                    // from the disconnect script, is treated as a failure even though the script
                    // ran.
                    if (result.Count == 2)
                    {
                        OutputCaption.Set(context, result[0]);
                        OutputFirstHostID.Set(context, result[1]);
                    }
                    else
                    {
                        throw new Exception("Caption parameter value or FirstHostID not set");
                    }

                    // Tracking writes a fixed success line, then the caption and host ID under
                    // their own labels.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Result message", "The virtual disk has been created", context);
                        TrackData("Caption Name", result[0], context);
                        TrackData("FirstHostID", result[1], context);
                    }
                }
                catch (Exception e)
                {
                    // Builds one message that includes the exception text, and the full inner
                    // exception text when there is one.
                    string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        message = message + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    // The error is always tracked with an empty label, whether or not it is
                    // rethrown.
                    TrackData("", message, context);

                    // When StopOnError is not Yes, the error is swallowed, and any output argument
                    // not yet set stays unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }
    }
}
