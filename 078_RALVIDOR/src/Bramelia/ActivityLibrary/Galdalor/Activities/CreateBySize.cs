/*
 * Creates a LUN on a remote storage host by sending one command line over an SSH client that comes
 * from the connection produced by an earlier activity. Execute reads the workflow arguments and
 * strips quotes and line breaks from each text value through CleanArgument. It converts the size
 * from gigabytes to bytes and fills in a fixed command template. The two true/false options are
 * plain design-time strings, which the constructor sets to False, and they become the words
 * enabled or disabled. The command's text output becomes the status, and a number found in
 * parentheses in that output becomes the actual size. Exceptions raised while building or running
 * the command are caught and recorded through TrackData.
 */
using System;
using System.ComponentModel;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Designers;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Classes;



namespace RALVIDOR.Flowster.ActivityLibrary.Galdalor.Activities
{
    #region Properties

    // Workflow activity for the toolbox. Enabled, TrackOutputs and StopOnError are not declared
    // here and are read as inherited settings that Execute compares with the Yes text of
    // YesNoEditor.
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create by size")]
    [CustomDescriptionAttribute("Creates LUN by specific parameters")]
    [ActivityTreePathAttribute("Flowster Solutions/Storage/Galdalor/LUN")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(CreateContactDesigner))]

    #endregion

    public sealed class CreateBySize : RALVIDORActivityBase
    {
        #region Properties

        /// <summary>
        /// Must hold the object output by the connect activity. Execute casts it to
        /// GaldalorConnection and uses only its SshClient.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("GaldaLor Host connection.The Output from Connect to GaldaLor activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> NaConnection
        { get; set; }

        [Category("Parameters")]
        [DisplayName("VServer")]
        [Description("Enter the Vserver Name e.g. Filer")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VServer
        { get; set; }

        [Category("Parameters")]
        [DisplayName("Volume")]
        [Description("Enter the Volume Name e.g. vol_12042016_163552")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Volume
        { get; set; }

        [Category("Parameters")]
        [DisplayName("LUN")]
        [Description("Enter the LUN Name e.g. MyLUN")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LUN
        { get; set; }

        [Category("Parameters")]
        [DisplayName("OS Type")]
        [Description("Enter the OS Type for the LUN e.g. vmware ")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Ostype
        { get; set; }

        [Category("Parameters")]
        [DisplayName("Comment")]
        [Description("Enter the comments for the LUN")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Comment
        { get; set; }

        /// <summary>
        /// A plain string rather than an InArgument, so it is fixed when the workflow is designed.
        /// Only the exact text of TrueFalse.True produces enabled in the command, and any other
        /// value produces disabled.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Space Reserve")]
        [Description("Choose true if you want to enable the space reserved")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(ExtendedPropertyValueEditor))]
        public string SpaceReserve
        { get; set; }

        [Category("Parameters")]
        [DisplayName("Space Allocation")]
        [Description("Choose true if you want to enable the space allocation")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(ExtendedPropertyValueEditor))]
        public string SpaceAllocation
        { get; set; }

        /// <summary>
        /// Read as gigabytes and multiplied by 1024 three times in Execute before it is placed in
        /// the command.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Size")]
        [Description("Enter the size for the LUN in GB(minimum size 4MB)")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<decimal> Size
        { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the status of the operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]

        public OutArgument<string> APIStatus
        { get; set; }

        /// <summary>
        /// Set only when the command output contains a parenthesised value that Convert.ToDecimal
        /// accepts. Otherwise it is left untouched.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Actual Size")]
        [Description("Returns the actual size of LUN")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]

        public OutArgument<decimal> ActualSize
        { get; set; }
        #endregion
        /// <summary>
        /// Starts both options at the False text, so a newly placed activity sends disabled for
        /// space reserve and for space allocation.
        /// </summary>
        public CreateBySize()
        {
            SpaceReserve = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            SpaceAllocation = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        /// <summary>
        /// Removes double quotes, carriage returns and line feeds, so a value cannot close the
        /// quoted argument it sits in or add another line to the command. Null passes through
        /// unchanged, and String.Format then inserts it as an empty string.
        /// </summary>
        private static string CleanArgument(string value)
        {
            return value == null ? value : value.Replace("\"", "").Replace("\r", "").Replace("\n", "");
        }

        #region NativeActivity implementation

        protected override void Execute(NativeActivityContext context)
        {
            // When the activity is not enabled, nothing runs and no output is set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // This inner handler catches every exception from the command path. The outer
                    // handler below is therefore reached only if TrackData, called inside this
                    // catch, itself throws.
                    try
                    {
                       
                        // Throws if the connection is null or is not a GaldalorConnection. The inner
                        // catch below records that as "failed".
                        var sshclient = ((GaldalorConnection)NaConnection.Get(context)).SshClient;
                        // Vserver, volume, LUN, ostype and comment are wrapped in double quotes.
                        // The size and the two enabled/disabled words are inserted without quotes.
                        string cmd = "lun create -vserver \"{0}\" -volume \"{1}\" -lun \"{2}\" -size {3} -ostype \"{4}\" -comment \"{5}\" -space-reserve {6} -space-allocation {7}";
                        // Converts gigabytes to bytes. 1024*1024*1024 is 1073741824, which still
                        // fits in an int before the conversion to decimal, so a Size of 2 is sent
                        // as 2147483648. The command runs synchronously, and its output is read
                        // from Result.
                        Renci.SshNet.SshCommand answer = sshclient.RunCommand(String.Format(cmd, CleanArgument(VServer.Get(context)), CleanArgument(Volume.Get(context)), CleanArgument(LUN.Get(context)), Size.Get(context) * Convert.ToDecimal(1024 * 1024 * 1024), CleanArgument(Ostype.Get(context)), CleanArgument(Comment.Get(context)), SpaceReserve == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString() ? "enabled" : "disabled", SpaceAllocation == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString() ? "enabled" : "disabled"));
                        // A null or empty output leaves APIStatus and ActualSize unset and tracks
                        // nothing.
                        if (answer != null && answer.Result != null && answer.Result != "")
                        {
                            this.APIStatus.Set(context, answer.Result);
                            // Takes the text between the first '(' and the first ')'. For output
                            // containing "(2147483648)" this gives 2147483648. If the first ')'
                            // comes before the first '(', the length is negative and Substring
                            // throws. The inner catch then records failed, although APIStatus has
                            // already been set.
                            if (answer.Result.Contains("(") && answer.Result.Contains(")"))
                            {
                                int start = answer.Result.IndexOf("(");
                                int end = answer.Result.IndexOf(")");
                                string result = answer.Result.Substring(start + 1, end - start - 1);
                                // A non-numeric value inside the parentheses is ignored.
                                // ActualSize stays unset and the run is not marked as failed.
                                try
                                {
                                    ActualSize.Set(context, Convert.ToDecimal(result));
                                }
                                catch
                                {
                                }
                            }
                            // The raw output is tracked only when output tracking is switched on.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                this.TrackData("", answer.Result, context);

                            }
                        }
                    }
                    catch (Exception exx)
                    {
                        // Records the exception message with the fixed result failed and does not
                        // rethrow. Any outputs not yet set stay unset.
                        this.TrackData(exx.Message, "failed", context);
                    }
                }
                catch (Exception ex)
                {
                    // Builds one message from the exception text. When the inner exception is
                    // present, its full text is appended.
                    string errorString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        errorString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", errorString, context);
                    // Only when StopOnError is Yes does the error leave the activity, as a new
                    // Exception. Otherwise it is only tracked.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorString);
                    }
                }
            }
        }

        #endregion
    }
}
