/*
 * Sends "quota on" for one volume of one vserver over the SSH client of the given connection. Both
 * names are checked by CommandArgument.Validate before being placed into the command text. Blank
 * output sets APIStatus to "Success", and any other non-empty output is stored in it as it is.
 * Errors in the command step are only tracked as "failed". Errors in the outer step are reported
 * and rethrown when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Designers;
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Galdalor.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.power_16x16.png")]
    [DisplayName("Enable Volume")]
    [CustomDescription("Turns on Quotas for Volumes")]
    [ActivityTreePath("Flowster Solutions/Storage/Galdalor/Quota")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(GetContactsDesigner))]
    public sealed class QuotaOn : RALVIDORActivityBase
    {
        public QuotaOn() : base() { }

        /// <summary>
        /// Must hold a GaldalorConnection. Execute casts it to reach the SshClient.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("GaldaLor Host connection. The Output from Connect to GaldaLor activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> NaConnection { get; set; }


        /// <summary>
        /// Checked by CommandArgument.Validate, so spaces, quotes or a leading hyphen stop the step
        /// before anything is sent.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("VServer")]
        [Description("Enter the Vserver Name e.g. Filer")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VServer { get; set; }

        [Category("Parameters")]
        [DisplayName("Volume")]
        [Description("Enter the Volume Name e.g. vol_12042016_163552")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Volume { get; set; }


        /// <summary>
        /// Holds "Success", or the raw command output. It stays unassigned when the step fails or
        /// the command gives a null result.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the status of the operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> APIStatus { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            // Unless Enabled equals the string form of YesNo.Yes, no command is sent.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    try
                    {
                        var sshClient = ((GaldalorConnection)NaConnection.Get(context)).SshClient;

                        string commandString = "quota on -vserver {0} -volume {1}";

                        // Validation happens while building the string, so a rejected name throws
                        // before RunCommand is reached.
                        var command = sshClient.RunCommand(string.Format(commandString,
                            CommandArgument.Validate(VServer.Get(context)),
                            CommandArgument.Validate(Volume.Get(context))
                           ));

                        // Whitespace-only output also counts as success.
                        if (command != null && command.Result != null && command.Result.Trim() == "")
                        {
                            APIStatus.Set(context, "Success");

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "Operation executed succesfully", context);
                            }
                        }
                        else if (command != null && command.Result != null && command.Result != "")
                        {
                            // The output is kept unparsed, so an error text from the remote side
                            // ends up here as the status.
                            APIStatus.Set(context, command.Result);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", command.Result, context);
                            }
                        }

                    }
                    catch (Exception e)
                    {
                        // Not rethrown, so StopOnError has no effect on cast, validation or SSH
                        // errors.
                        TrackData(e.Message, "failed", context);
                    }

                }

                catch (Exception e)
                {
                    // Only exceptions from the tracking calls above arrive here. The inner
                    // exception's text is appended when it is present.
                    string errortext = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errortext = errortext + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", errortext, context);
                    // Throwing stops the workflow step. Otherwise the error is only tracked.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errortext);
                    }
                }
            }
        }
    }
}
