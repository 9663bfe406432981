/*
 * Creates a local Windows account on the machine running the workflow, through the ADSI WinNT
 * provider. Execute does anything only when the inherited Enabled setting is "Yes". It checks the
 * name with userexists and, if the name is free, adds a user entry under the machine, sets its
 * password and an optional description, builds a UserFlags bit mask from the five True/False
 * string settings, and commits. The password comes from PasswordBinding when that is bound,
 * otherwise from Password, and goes through Decrypt.TripleDES in either case. Errors are written
 * with TrackData and are rethrown only when StopOnError is "Yes".
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Windows.Designers;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.DirectoryServices;

namespace RALVIDOR.Flowster.ActivityLibrary.Windows.Activities
{
    [CustomDescription("Creates a local user")]
    [ActivityTreePath("Flowster Solutions/Windows Server/Users and Groups")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Create Local User")]
    [Designer(typeof(CreateLocalUserDesigner))]
    public sealed class CreateLocalUser : RALVIDORActivityBase
    {
        /// <summary>
        /// Each flag setting starts as the text of TrueFalse.False. Execute's comparisons with
        /// TrueFalse.True.ToString() therefore leave the matching bit unset until the designer
        /// changes it.
        /// </summary>
        public CreateLocalUser()
        {
            HasToChangePassword = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            CantChangePassword = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            PasswordNeverExpires = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            AccountDeactivated = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            AccountLocked = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Username")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Held as plain text on the activity rather than as a workflow argument. Execute decrypts
        /// it only when PasswordBinding evaluates to null.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Password")]
        [Description("Password - Needs to meet Password Policy")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// When this evaluates to a non-null value it replaces Password entirely. It goes through
        /// the same Decrypt.TripleDES call with the same Globals value, so a bound value must be in
        /// the same encrypted form.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Description")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Description { get; set; }

        /// <summary>
        /// Execute throws if this and CantChangePassword are both True. When this is True,
        /// CantChangePassword and PasswordNeverExpires are not read when building UserFlags.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Change Password At Logon")]
        [Description("True if the user has to change password at first logon. Default = false. If this parameter is set to True, the 'Cannot Change Password' should be set to False")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string HasToChangePassword { get; set; }

        [Category("Parameters")]
        [DisplayName("Cannot Change Password")]
        [Description("True if the user is not permitted to change the password. Default = false. If this parameter is set to True, the 'Change Password At Logon' should be set to False")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string CantChangePassword { get; set; }

        /// <summary>
        /// This only reaches UserFlags when HasToChangePassword is not True.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Password Never Expires")]
        [Description("True if the password never expires. Default = false")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string PasswordNeverExpires { get; set; }

        [Category("Parameters")]
        [DisplayName("Account Deactivated")]
        [Description("True if the account is deactivated. Default = false")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string AccountDeactivated { get; set; }

        [Category("Parameters")]
        [DisplayName("Account Locked")]
        [Description("True if the account is locked. Default = false")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string AccountLocked { get; set; }

        /// <summary>
        /// Each constant is a distinct single bit of UserFlags, so adding them in Execute is the
        /// same as OR-ing them. For example, disabled plus never-expires gives 2 + 65536 = 65538.
        /// </summary>
        private const int PASSWD_NEVER_EXPIRES = 65536;
        private const int PASSWD_CANT_CHANGE = 64;
        private const int ACCOUNT_DISABLED = 2;
        private const int ACCOUNT_LOCKED = 16;

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A null, empty or whitespace name ends the attempt before any directory entry
                    // is opened. The exception goes to the catch block below like any other
                    // failure.
                    if (String.IsNullOrWhiteSpace(Username.Get(context))) { throw new Exception("Please specify a valid Username"); }

                    // If the name already exists the block is skipped, and the activity finishes
                    // with no error, no tracking and no change to that account.
                    if (!userexists(Username.Get(context)))
                    {
                        using (DirectoryEntry machine = new DirectoryEntry(adPath))
                        {
                            int acctype = 0;
                            // The new child exists only in memory until CommitChanges at the end.
                            // Any exception before that leaves the machine without the account.
                            DirectoryEntry user = machine.Children.Add(Username.Get(context), "user");
                            string _Password = "";
                            if (PasswordBinding.Get(context) == null)
                            {
                                _Password = Decrypt.TripleDES(Password, RALVIDOR.Flowster.ActivityLibrary.Windows.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.Windows.Classes.Globals.lsb));
                            }
                            else
                            {
                                _Password = Decrypt.TripleDES(PasswordBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.Windows.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.Windows.Classes.Globals.lsb));
                            }
                            // Checked after decryption, so an empty or whitespace result from
                            // either source stops creation.
                            if (String.IsNullOrWhiteSpace(_Password)) { throw new Exception("Please specify a valid password"); }
                            user.Invoke("SetPassword", new object[] { _Password });
                            // Description is written only when it has visible text; otherwise the
                            // attribute is not set.
                            if (!String.IsNullOrWhiteSpace(Description.Get(context))) { user.Invoke("Put", new object[] { "Description", Description.Get(context) }); }

                            // Only the exact text of TrueFalse.True sets a bit. Any other value,
                            // including null, counts as false.
                            if (AccountDeactivated == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString()) { acctype += ACCOUNT_DISABLED; }
                            if (AccountLocked == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString()) { acctype += ACCOUNT_LOCKED; }
                            // This conflict check runs before UserFlags is written, so the
                            // conflicting pair fails with nothing committed.
                            if(HasToChangePassword == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                            {
                                if(CantChangePassword == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                                {
                                    throw new Exception("'ChangePasswordOnLogon' and 'CantChangePassword' cannot be both set to true");
                                }
                            }
                            if (HasToChangePassword == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                            {
                                // Marking the password as expired makes the account change it at
                                // next logon. In this branch the cant-change and never-expires
                                // bits are left out of acctype.
                                user.Properties["PasswordExpired"].Value = 1;
                            }
                            else
                            {
                                if (CantChangePassword == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString()) { acctype += PASSWD_CANT_CHANGE; }
                                if (PasswordNeverExpires == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString()) { acctype += PASSWD_NEVER_EXPIRES; }
                            }

                            // acctype is written as the whole UserFlags value, so any bit not
                            // computed above ends up clear. For example, with only AccountLocked
                            // set to True the value is 16.
                            user.Invoke("Put", new object[] { "UserFlags", acctype });
                            // Writes the account and every property set above in one step. The
                            // machine entry is disposed when the using block ends.
                            user.CommitChanges();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The message combines the exception text with the full ToString of any inner
                    // exception, which includes its type and stack trace.
                    var actualStatus = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        actualStatus += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + actualStatus, context);
                    // When StopOnError is not "Yes", the failure is only tracked and the workflow
                    // continues as if the activity had succeeded.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(actualStatus);
                    }
                }
            }
        }

        /// <summary>
        /// Built once from the local machine name, so Execute and userexists both bind to the
        /// machine running the workflow.
        /// </summary>
        private static readonly string adPath = string.Format("WinNT://{0}", Environment.MachineName);
        /// <summary>
        /// Returns true only when Find returns an entry. Any exception thrown inside the try yields
        /// false, which Execute reads as permission to create the account.
        /// </summary>
        private static bool userexists(string username)
        {
            using (DirectoryEntry machine = new DirectoryEntry(adPath))
            {
                try
                {
                    return machine.Children.Find(username) != null;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
