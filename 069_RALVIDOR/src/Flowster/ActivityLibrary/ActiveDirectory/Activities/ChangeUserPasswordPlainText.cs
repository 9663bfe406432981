/*
 * Sets a new password on a directory entry from an unencrypted string bound at run time. Execute
 * reads PasswordBinding and gets the connection through Helper.CheckPersistanceConnection. It
 * points the connection's DirectoryEntry at the Entry path and invokes SetPassword when the string
 * is non-empty. It then commits and closes the connection. Failures are logged and rethrown only
 * when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.DirectoryServices;
using System.Windows;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Designers;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Activities
{
    [CustomDescription("Changes password of a user account with non - encrypted Password String")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Change User Password(non-encrypted)")]
    [Designer(typeof(ChangeUserPasswordDesigner))]
    public sealed class ChangeUserPasswordPlainText : RALVIDORActivityBase
    {
        #region Constructor

        public ChangeUserPasswordPlainText(){}

        #endregion

        #region Properties

        #region Input

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Active Directory Connection. The output parameter from Connect To Active Directory activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> input
        { get; set; }

        #endregion

        #region Entry

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Entry")]
        [Description("Enter the entry path or bind this parameter with the output parameter of a Get Entry activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Entry
        { get; set; }

        #endregion

        #region Password

        /// <summary>
        /// Passed to SetPassword exactly as bound, with no decryption step.
        /// </summary>
        [Description("Bind to a variable containing the non-encrypted password.")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding
        { get; set; }

        #endregion
        #endregion

        #region Override Methods

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Read first, before the connection is obtained; a null or unbound value is
                    // allowed here and only skips SetPassword.
                    string sPass = PasswordBinding.Get(context);

                    //Get the connection
                    RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory.ADConnection tempCon = Helper.CheckPersistanceConnection(input.Get(context));
                    DirectoryEntry theConnection = tempCon.getADConnection();
                    // Overwriting Path retargets the connection's own entry to the user, keeping
                    // its credentials.
                    theConnection.Path = Entry.Get(context);

                    //set the password
                    if (!String.IsNullOrEmpty(sPass))
                    {
                        // An empty or null password skips this call, but CommitChanges below still
                        // runs on the retargeted entry.
                        theConnection.Invoke("SetPassword", new object[] { sPass });
                    }

                    //save the values
                    theConnection.CommitChanges();

                    // Runs only when every step above succeeded; the catch block does not close
                    // the connection.
                    Helper.CloseConnection(input.Get(context), tempCon);

                }
                catch (Exception ex)
                {
                    // The message combines the exception Message with the inner exception's full
                    // ToString when one exists.
                    string sEx = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        sEx += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + sEx, context);

                    //We need to see if we must throw the error forward
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Raised only when StopOnError is Yes; otherwise Execute returns normally
                        // after logging.
                        throw new Exception(sEx);
                    }

                }
            }
        }

        #endregion
    }
}
