/*
 * Workflow activity that changes the state of one Active Directory user account, chosen by the
 * Action argument. Enable and Disable clear or set the disable bit 0x2 of userAccountControl.
 * Unlock writes 0 to lockoutTime. Lock binds Attempts times as the user with a wrong password so
 * that the domain's bad-password lockout is triggered. Execute points an entry from the connection
 * at entryPath, applies the matching action, commits, and reports a success flag and a message
 * through Output and OutputStatusMessage. IsActive reads the disable bit for Enable and Disable,
 * while lock state is read late-bound from the ADSI native object's IsAccountLocked property.
 */
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.DirectoryServices;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    /// <summary>
    /// Edits the status of an Active Directory user account
    /// </summary>
    [CustomDescription("Allows Enable/Disable or Lock/Unlock for an Active Directory account")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ShowInToolboxAttribute(true)]
    [DisplayName("Edit User Account Status")]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers.EditUserAccountStatusDesigner))]
    public sealed class EditUserAccountStatus : Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        /// <summary>
        /// Attempts defaults to 3. For Lock to take effect, it has to reach the domain's
        /// bad-password lockout threshold.
        /// </summary>
        public EditUserAccountStatus()
        {
            action = ADAccountStatusEditor.ADAccountStatus.Enable.ToString();
            attempts = 3;
        }

        /// <summary>
        /// The Lock check also casts this value directly to ADConnection, so for that action the
        /// bound value has to be an ADConnection.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Active Directory Connection. The output parameter from Connect To Active Directory activity should be used as Input here")]
        [RequiredArgument()]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<Object> input { get; set; }

        /// <summary>
        /// Read twice: once for the edited entry, and again for the separate entry that checks
        /// whether Lock worked.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Entry")]
        [Description("Enter the entry path or bind this parameter with the output parameter of a Get Entry activity")]
        [RequiredArgument()]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> entryPath { get; set; }

        /// <summary>
        /// Compared as a string with the ADAccountStatusEditor names. A value that matches none
        /// leaves the entry unchanged and reports failure with an empty reason.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Action")]
        [Description("Choose to Enable/Disable or Lock/Unlock the specified user account")]
        [Editor(typeof(ADAccountStatusEditor), typeof(ExtendedPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> action { get; set; }

        /// <summary>
        /// Read only by Lock. Zero or a negative value raises an error before any bind is tried.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Attempts")]
        [Description("Number of allowed bad password attempts")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<int> attempts { get; set; }

        /// <summary>
        /// Also false when the account is already in the requested state, so false does not by
        /// itself mean an exception occurred.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the operation succeeded then TRUE, otherwise FALSE.")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Prefixed with "Operation done " or "Operation failed ". The error path also writes to
        /// it, using the exception text.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output statusmessage")]
        [Description("Outputs the statusmessage as string.")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<string> OutputStatusMessage { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    ADConnection connection = Helper.CheckPersistanceConnection(input.Get(context));

                    DirectoryEntry myDirectoryEntry = connection.getADConnection();

                    myDirectoryEntry.Path = entryPath.Get(context);

                    // The flag word is read once, and Enable and Disable derive the new value from
                    // this snapshot. The int cast requires the attribute to be present.
                    int val = (int)myDirectoryEntry.Properties["userAccountControl"].Value;
                    bool isSuccess = false;
                    string resultMessage = string.Empty;

                    if (action.Get(context) == ADAccountStatusEditor.ADAccountStatus.Enable.ToString())
                    {
                        // Example: 514 (0x202, normal account plus disabled) & ~0x2 gives 512,
                        // which clears only the disable bit.
                        if (!IsActive(myDirectoryEntry))
                        {
                            myDirectoryEntry.Properties["userAccountControl"].Value = val & ~0x2;
                            isSuccess = true;
                            resultMessage = "User " + myDirectoryEntry.Properties["sAMAccountName"].Value.ToString() + " is now enabled.";
                        }
                        else
                        {
                            isSuccess = false;
                            resultMessage = "User " + myDirectoryEntry.Properties["sAMAccountName"].Value.ToString() + " already enabled.";
                        }
                    }
                    if (action.Get(context) == ADAccountStatusEditor.ADAccountStatus.Disable.ToString())
                    {
                        if (IsActive(myDirectoryEntry))
                        {
                            // Example: 512 | 0x2 gives 514, which sets the disable bit and keeps
                            // every other flag as read.
                            myDirectoryEntry.Properties["userAccountControl"].Value = val | 0x2;
                            isSuccess = true;
                            resultMessage = "User " + myDirectoryEntry.Properties["sAMAccountName"].Value.ToString() + " is now disabled.";
                        }
                        else
                        {
                            isSuccess = false;
                            resultMessage = "User " + myDirectoryEntry.Properties["sAMAccountName"].Value.ToString() + " already disabled.";
                        }
                    }
                    if (action.Get(context) == ADAccountStatusEditor.ADAccountStatus.Unlock.ToString())
                    {
                        // Lock state comes from the ADSI native object's IsAccountLocked property,
                        // read late-bound through reflection rather than computed from attributes.
                        Object nativeObjectUnlock = myDirectoryEntry.NativeObject;
                        if ((bool)nativeObjectUnlock.GetType().InvokeMember("IsAccountLocked",
                            BindingFlags.GetProperty, null, nativeObjectUnlock, null))
                        {
                            // Writing 0 to lockoutTime clears an Active Directory lockout.
                            myDirectoryEntry.Properties["LockOutTime"].Value = 0;
                            isSuccess = true;
                            resultMessage = "User " + myDirectoryEntry.Properties["sAMAccountName"].Value.ToString() + " is now unlocked.";
                        }
                        else
                        {
                            isSuccess = false;
                            resultMessage = "User " + myDirectoryEntry.Properties["sAMAccountName"].Value.ToString() + " already unlocked.";
                        }
                    }
                    if (action.Get(context) == ADAccountStatusEditor.ADAccountStatus.Lock.ToString())
                    {
                        Object nativeObjectLock = myDirectoryEntry.NativeObject;
                        bool isLocked = (bool)nativeObjectLock.GetType().InvokeMember("IsAccountLocked",
                            BindingFlags.GetProperty, null, nativeObjectLock, null);
                        // Name and path are captured before the loop, because the loop rebinds
                        // this same entry object with the user's own name and a wrong password.
                        string username = myDirectoryEntry.Properties["sAMAccountName"].Value.ToString();
                        string dPath = myDirectoryEntry.Path;
                        // The current time is part of the text, so the generated password differs
                        // from run to run.
                        string password = "______invalid password______" + DateTime.Now.ToString();
                        int bpAttempts = attempts.Get(context);

                        if (bpAttempts <= 0)
                            throw new Exception("Error at parameter Attempts (number should be greater than 0)");

                        if (!isLocked)
                        {
                            // Each iteration forces a bind by reading NativeObject with the user's
                            // name and the wrong password. Every failed bind counts as one bad
                            // attempt, and the resulting exceptions are expected and swallowed.
                            for (int i = 0; i < bpAttempts; i++)
                            {
                                try
                                {
                                    myDirectoryEntry.AuthenticationType = AuthenticationTypes.Secure | AuthenticationTypes.FastBind | AuthenticationTypes.Sealing;
                                    myDirectoryEntry.Username = username;
                                    myDirectoryEntry.Password = password;
                                    myDirectoryEntry.Path = dPath;
                                    Object temp = myDirectoryEntry.NativeObject;

                                }
                                catch (Exception)
                                {
                                }
                            }

                            // Verification uses a new entry from the connection, because
                            // myDirectoryEntry now carries the user's name and the wrong password.
                            // Here the connection is read straight from the input argument rather
                            // than through Helper.
                            DirectoryEntry isLockedCheck = ((ADConnection)input.Get(context)).getADConnection();
                            isLockedCheck.Path = entryPath.Get(context);
                            Object nativeObjectCheck = isLockedCheck.NativeObject;
                            if ((bool)nativeObjectCheck.GetType().
                                InvokeMember("IsAccountLocked", BindingFlags.GetProperty, null, nativeObjectCheck, null))
                            {
                                isSuccess = true;
                                resultMessage = "User " + username + " has been locked.";
                            }
                            else
                            {
                                isSuccess = false;
                                resultMessage = "User " + username + " could not be locked.";
                            }

                        }
                        else
                        {
                            isSuccess = false;
                            resultMessage = "User " + username + " already locked.";
                        }
                    }

                    // Commits for every action, including the cases where nothing was changed.
                    myDirectoryEntry.CommitChanges();
                    Output.Set(context, isSuccess);
                    // Example: an already disabled account gives Output false and "Operation
                    // failed User <name> already disabled."
                    if (isSuccess)
                        OutputStatusMessage.Set(context, "Operation done " + resultMessage);
                    else
                        OutputStatusMessage.Set(context, "Operation failed " + resultMessage);

                    // Tracking is optional and records the message and the flag as two separate
                    // entries.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (isSuccess)
                        {
                            TrackData("Operation done", resultMessage, context);
                            TrackData("Status ", isSuccess.ToString(), context);
                        }
                        else
                        {
                            TrackData("Operation failed", resultMessage, context);
                            TrackData("Status ", isSuccess.ToString(), context);
                        }
                    }

                    Helper.CloseConnection(input.Get(context), connection);
                }
                catch (Exception ex)
                {
                    var message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", "Error : " + message, context);
                    // The failure text goes to OutputStatusMessage even when the error is not
                    // rethrown, so a following activity can read it. Output is not set on this
                    // path.
                    OutputStatusMessage.Set(context, "Operation failed " + message);

                    // Unless StopOnError is Yes, the activity ends normally after tracking the
                    // error.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }

        /// <summary>
        /// Treats an entry as active when it resolves to a directory object (its NativeGuid is not
        /// null) and its userAccountControl lacks the 0x2 disable bit. For example, 512 gives true
        /// and 514 gives false.
        /// </summary>
        private bool IsActive(DirectoryEntry de)
        {
            if (de.NativeGuid == null) return false;

            // flags that do not constitute an active account
            if (Convert.ToBoolean((int)de.Properties["userAccountControl"].Value &
                (int)0x0002))
            {
                return false;
            }
            return true;
        }
    }
}
