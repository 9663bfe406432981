/*
 * Changes the space-reserve setting of an existing LUN by sending a single lun modify command
 * through the SSH client of a connection produced by an earlier activity. The vserver, volume and
 * LUN names are stripped of quotes and line breaks by CleanArgument. The design-time SpaceReserve
 * string is mapped to enabled or disabled. Blank command output sets the status to Success, and
 * non-blank output is returned as the status text. Exceptions raised along the way are caught and
 * tracked as failed.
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

    // Workflow activity. The Enabled, TrackOutputs and StopOnError values it reads are inherited
    // and compared with the Yes text of YesNoEditor.
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Change Space Reserve")]
    [CustomDescriptionAttribute("Changes LUN Space Reserve")]
    [ActivityTreePathAttribute("Flowster Solutions/Storage/Galdalor/LUN")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(GetContactsDesigner))]

    #endregion

    public sealed class ModifyLunSpaceReserve : RALVIDORActivityBase
    {
        #region Properties

        /// <summary>
        /// Expects the output of the connect activity. Execute casts it to GaldalorConnection and
        /// takes its SshClient.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("GaldaLor Host connection. The Output from Connect to GaldaLor activity should be used as Input here")]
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

        /// <summary>
        /// Set at design time as a plain string. Only the exact TrueFalse.True text sends enabled,
        /// and anything else sends disabled.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Space Reserve")]
        [Description("Choose true if you want to enable the space reserve")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(ExtendedPropertyValueEditor))]
        public string SpaceReserve
        { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the status of the operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]

        public OutArgument<string> APIStatus
        { get; set; }
        #endregion
        /// <summary>
        /// The default is the False text, so space reserve is disabled unless the option is
        /// changed.
        /// </summary>
        public ModifyLunSpaceReserve()
        {
            SpaceReserve = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        /// <summary>
        /// Strips double quotes, carriage returns and line feeds so each name stays within its
        /// quotes on one command line. Null is returned as null, and String.Format inserts it as
        /// empty text.
        /// </summary>
        private static string CleanArgument(string value)
        {
            return value == null ? value : value.Replace("\"", "").Replace("\r", "").Replace("\n", "");
        }

        #region NativeActivity implementation

        protected override void Execute(NativeActivityContext context)
        {
            // Nothing runs, and no output is set, unless Enabled is Yes.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Catches every exception from reading the arguments and running the command.
                    // The outer catch is reached only if TrackData in this catch throws.
                    try
                    {
                   
                        // Throws if the connection is null or is not a GaldalorConnection. The inner
                        // catch below records that as "failed".
                        var sshclient = ((GaldalorConnection)NaConnection.Get(context)).SshClient;
                        string cmd = "lun modify -vserver \"{0}\" -volume \"{1}\" -lun \"{2}\"  -space-reserve {3}";
                        // Sends the command synchronously, with the names quoted and the bare word
                        // enabled or disabled for space reserve.
                        Renci.SshNet.SshCommand answer = sshclient.RunCommand(String.Format(cmd, CleanArgument(VServer.Get(context)), CleanArgument(Volume.Get(context)), CleanArgument(LUN.Get(context)), SpaceReserve == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString() ? "enabled" : "disabled"));
                        // Empty or whitespace-only output is treated as success. An empty string
                        // matches here, so the following branch handles only non-blank output.
                        if (answer != null && answer.Result != null && answer.Result.Trim() == "")
                        {
                            this.APIStatus.Set(context, "Success");
                            // The success text is tracked only when output tracking is on.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                this.TrackData("", "Operation executed succesfully", context);
                            }
                        }
                        else if (answer != null && answer.Result != null && answer.Result != "")
                        {
                            // Any non-blank output is passed through unchanged as the status. A
                            // null Result leaves APIStatus unset.
                            this.APIStatus.Set(context, answer.Result);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                this.TrackData("", answer.Result, context);

                            }
                        }
                    }
                    catch (Exception exx)
                    {
                        // Tracks the exception message with the result failed and continues
                        // without rethrowing.
                        this.TrackData(exx.Message, "failed", context);
                    }
                }
                catch (Exception ex)
                {
                    // Joins the exception message with the full inner exception text when present.
                    string errorString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        errorString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", errorString, context);
                    // The error leaves the activity, as a new Exception, only when StopOnError is
                    // Yes.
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
