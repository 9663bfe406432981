/*
 * Enables or disables a directory computer account from a workflow by setting or clearing bit 0x2
 * of its userAccountControl attribute. Execute turns the bound input into an ADConnection through
 * Helper and points the DirectoryEntry it supplies at entryPath. It then reads the current flags
 * and asks IsActive whether the requested change is needed. The outcome goes to Output and, when
 * output tracking is on, a message is tracked as well. Errors are tracked and rethrown only when
 * StopOnError is Yes, and nothing runs at all unless the base Enabled setting equals the string
 * form of YesNo.Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers;using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ADAccountStatusEditor;using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    [CustomDescription("Allows Enable/Disable for an Active Directory computer account")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Edit Computer Account Status")]
    [Designer(typeof(EditComputerAcconuntStatusDesigner))]
    public sealed class EditComputerAccountStatus : RALVIDORActivityBase
    {
        public EditComputerAccountStatus()
            : base()
        {
            // Preselects Enable, so an activity left untouched enables the account. The value is
            // stored as the enum member name because Execute compares action against
            // ADAccountStatus names as strings.
            this.action = new InArgument<string>(ADAccountStatus.Enable.ToString());
        }


        /// <summary>
        /// Untyped connection value. Helper.CheckPersistanceConnection converts it into an
        /// ADConnection at run time, so whatever is bound here has to be accepted by that helper.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Active Directory Connection. The output parameter from Connect To Active Directory activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> input { get; set; }

        /// <summary>
        /// Assigned to the entry's Path. The userAccountControl and sAMAccountName reads in Execute
        /// throw if this path does not resolve to an object carrying those attributes.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Entry")]
        [Description("Enter the entry path or bind this parameter with the output parameter of a Get Entry activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> entryPath { get; set; }

        /// <summary>
        /// Compared with ==, so the match is ordinal and case-sensitive against the Enable and
        /// Disable names. Any other text matches neither branch: nothing is changed and Output
        /// becomes false.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Action")]
        [Description("Choose to Enable/Disable the specified computer account")]
        [Browsable(true)]
        [Editor(typeof(ADComputerStatusEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> action { get; set; }

        /// <summary>
        /// True only when this run actually changed the disable bit. Asking for the state the
        /// account already has gives false.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the operation succeeded then TRUE, otherwise FALSE.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Reports whether the entry counts as enabled. It returns false when the entry has no
        /// NativeGuid or when bit 0x2 is set. Example: a userAccountControl of 4098 (0x1002) has
        /// the bit set, so the result is false; 4096 gives true.
        /// </summary>
        private bool IsActive(System.DirectoryServices.DirectoryEntry de)
        {
            if (de.NativeGuid == null)
                return false;
            // 0x2 is ADS_UF_ACCOUNTDISABLE
            if (Convert.ToBoolean((int)de.Properties["userAccountControl"].Value & 0x0002))
                return false;

            return true;
        }

        /// <summary>
        /// All work happens synchronously inside one try block. A bad path, a missing attribute or
        /// a failed commit all end up in the catch below.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNo.Yes.ToString())
            {
                try
                {

                    // Resolves the connection once. getADConnection then supplies the
                    // DirectoryEntry that is retargeted on the following lines.
                    ADConnection adconn = Helper.CheckPersistanceConnection(input.Get(context));
                    System.DirectoryServices.DirectoryEntry objUser = adconn.getADConnection();

                    // Retargets that entry to the account being edited. Every property read and
                    // the commit below act on this path.
                    objUser.Path = entryPath.Get(context);
                    // Snapshot of the flags, taken once and used by both branches to build the new
                    // value. Unboxing throws if the attribute is absent, which sends control to
                    // the catch.
                    int val = (int)objUser.Properties["userAccountControl"].Value;
                    bool stat = false;
                    String msg = String.Empty;

                    //ENABLE
                    if (action.Get(context) == ADAccountStatus.Enable.ToString())
                    {
                        // IsActive rereads the same attribute. An entry without a NativeGuid also
                        // counts as not active, so it takes this branch.
                        if (!(IsActive(objUser)))
                        {
                            // Clears only bit 0x2 and keeps every other flag, e.g. 4098 & ~2 =
                            // 4096.
                            objUser.Properties["userAccountControl"].Value = val & ~0x2; //ADS_UF_ACCOUNTDISABLE; //value is removed, hence enabled
                            stat = true;
                            msg = "Computer " + objUser.Properties["sAMAccountName"].Value.ToString() + " is now enabled.";
                        }
                        else
                        {
                            // Already enabled: nothing is written, and the false result reports
                            // that no change was made.
                            stat = false;
                            msg = "Computer " + objUser.Properties["sAMAccountName"].Value.ToString() + " already enabled.";
                        }
                    }
                    //DISABLE
                    if (action.Get(context) == ADAccountStatus.Disable.ToString())
                    {
                        // Reached after the Enable block with a fresh action.Get. Because the two
                        // enum names differ, at most one of the two blocks runs.
                        if (IsActive(objUser))
                        {
                            // Sets bit 0x2 on top of the existing flags, e.g. 4096 | 2 = 4098.
                            objUser.Properties["userAccountControl"].Value = val | 0x2; //adds value, hence disable
                            stat = true;
                            msg = "Computer " + objUser.Properties["sAMAccountName"].Value.ToString() + " is now disabled.";
                        }
                        else
                        {
                            stat = false;
                            msg = "Computer " + objUser.Properties["sAMAccountName"].Value.ToString() + " already disabled.";
                        }
                    }

                    // Commits on every path, including when neither branch changed the attribute.
                    objUser.CommitChanges();
                    Output.Set(context, stat);

                    // With tracking on, any false result is tracked under "Operation failed",
                    // which also covers an account already in the requested state. When the action
                    // matched neither name, msg is still empty.
                    if (base.TrackOutputs == YesNo.Yes.ToString())
                    {
                        if (stat == true)
                        {
                            base.TrackData("Operation done", msg, context);
                            base.TrackData("Status ", stat.ToString(), context);
                        }
                        else
                        {
                            base.TrackData("Operation failed", msg, context);
                            base.TrackData("Status ", stat.ToString(), context);
                        }
                    }

                    // Reached only when no exception occurred; the catch block does not close the
                    // connection.
                    Helper.CloseConnection(input.Get(context), adconn);
                }
                catch (Exception e)
                {
                    // Combines the exception message with the inner exception's full ToString
                    // text. The message is always tracked, but it is rethrown as a plain Exception
                    // only when StopOnError is Yes. Otherwise the activity completes, and Output
                    // stays unset if the failure came before it was written.
                    var message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if ((e.InnerException != null) && (e.InnerException.ToString().Length > 0))
                    {
                        message += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", "Error : " + message, context);
                    if (base.StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }
    }
}
