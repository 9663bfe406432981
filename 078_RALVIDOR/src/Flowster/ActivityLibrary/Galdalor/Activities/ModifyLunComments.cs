/*
 * Changes the comment on a storage LUN by running a lun modify command over the SSH client held in
 * a GaldalorConnection from the connect activity. Execute fills the vserver, volume, LUN and
 * comment arguments into a fixed command template, runs it, and reads its output text. Empty
 * output counts as success and sets APIStatus to Success; any other output is passed on unchanged
 * as APIStatus. Exceptions are tracked, and only failures inside the error handling itself reach
 * the StopOnError rethrow.
 */
using System;
using System.Linq;
using System.Activities;
using System.Activities.Statements;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Renci.SshNet;
using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Galdalor.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Change Comments")]
    [CustomDescription("Changes LUN comments")]
    [ActivityTreePath("Flowster Solutions/Storage/Galdalor/LUN")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Galdalor.Designers.GetContactsDesigner))]
    public sealed class ModifyLunComments : RALVIDORActivityBase
    {
        public ModifyLunComments()
            : base()
        {
        }

        #region Parameters

        /// <summary>
        /// Must be the GaldalorConnection output of the connect activity. The session is neither
        /// opened nor closed here, so the connect activity has to run first and its client must
        /// still be connected.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [RequiredArgument]
        [Description("GaldaLor Host connection.The Output from Connect to GaldaLor activity should be used as Input here")]
        [DefaultValue("")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> NaConnection
        { get; set; }

        [Category("Parameters")]
        [DisplayName("VServer")]
        [RequiredArgument]
        [Description("Enter the Vserver Name e.g. Filer")]
        [DefaultValue("")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VServer
        { get; set; }


        [Category("Parameters")]
        [DisplayName("Volume")]
        [RequiredArgument]
        [Description("Enter the Volume Name e.g. vol_12042016_163552")]
        [DefaultValue("")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Volume
        { get; set; }

        [Category("Parameters")]
        [DisplayName("LUN")]
        [RequiredArgument]
        [Description("Enter the LUN Name e.g. MyLUN")]
        [DefaultValue("")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> LUN
        { get; set; }


        /// <summary>
        /// Placed inside double quotes in the command text, so a comment with spaces stays one
        /// value; its characters are inserted exactly as given.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Comment")]
        [RequiredArgument]
        [Description("Enter the new comments for the LUN")]
        [DefaultValue("")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Comment
        { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the status of the operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> APIStatus
        { get; set; }
        #endregion


        protected override void Execute(NativeActivityContext context)
        {

            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    try
                    {
                        // A wrong or null connection input throws here and is only tracked as
                        // failed, leaving APIStatus unset.
                        SshClient client = ((GaldalorConnection)NaConnection.Get(context)).SshClient;

                        // Placeholders are filled in order: {0} vserver, {1} volume, {2} LUN, {3}
                        // comment. For example, Filer, vol1, MyLUN and test give lun modify
                        // -vserver Filer -volume vol1 -lun MyLUN  -comment "test".
                        string CommandToExecute = "lun modify -vserver {0} -volume {1} -lun {2}  -comment \"{3}\"";

                        // RunCommand blocks until the remote command finishes and exposes its
                        // output text through Result.
                        SshCommand command = client.RunCommand(string.Format(CommandToExecute,
                            VServer.Get(context),
                            Volume.Get(context),
                            LUN.Get(context),
                            Comment.Get(context)
                            ));
                        
                       // Output that is empty or whitespace only is taken as success; this check
                       // comes first, so whitespace-only output never reaches the else branch.
                       if(command != null && command.Result != null && command.Result.Trim() == "")
                        {
                            APIStatus.Set(context, "Success");
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "Operation executed succesfully", context);
                            }
                        }
                        else if(command != null && command.Result != null && command.Result != "")
                        {
                            // Any other output becomes APIStatus verbatim and untrimmed; if
                            // command or Result is null, neither branch runs and APIStatus stays
                            // unset.
                            APIStatus.Set(context, command.Result);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", command.Result, context);
                            }
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        // Only the message is tracked, without the inner exception, and the
                        // workflow continues.
                        TrackData(ex.Message, "failed", context);
                    }
                }
                catch (Exception ex)
                {
                    // Runs only when TrackData in the inner catch throws; the message includes the
                    // inner exception text when present and is rethrown if StopOnError is Yes.
                    string sErrorMessage = @"An error has occurred. The error is ""{0}""";
                    string sInnerErrorMessage = @"Additional error info: ""{0}""";

                    string error = string.Format(sErrorMessage, ex.Message.ToString());
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error = error + "\n" + string.Format(sInnerErrorMessage, ex.InnerException.ToString());
                    }

                    TrackData("", error, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(error);

                }
            }
        }
    }
}
