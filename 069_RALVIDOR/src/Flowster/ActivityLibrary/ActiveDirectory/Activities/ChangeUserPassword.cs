/*
 * Sets a new password on a directory entry, taking the password in encrypted form. The text comes
 * from PasswordBinding when that argument yields a non-null value, otherwise from the design-time
 * Password property. Either way it is decrypted with TripleDES and a key read from Globals. The
 * connection's DirectoryEntry is then retargeted to the Entry path, SetPassword is invoked when
 * the decrypted text is non-empty, and the change is committed. Unlike the other activities here,
 * the connection is also closed in the catch block before the error is logged.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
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
    [CustomDescription("Changes password of a user account")]
    [ActivityTreePath("Flowster Solutions/Directory/Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Change User Password")]
    [Designer(typeof(ChangeUserPasswordDesigner))]
    public sealed class ChangeUserPassword : RALVIDORActivityBase
    {
        #region Constructor

        public ChangeUserPassword(){}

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

        /// <summary>
        /// Its value replaces the Path of the connection's DirectoryEntry, so it must be a path the
        /// connection's provider and credentials can bind to.
        /// </summary>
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
        /// A plain string stored in the activity definition and edited with PasswordEditor; Execute
        /// always decrypts it, so it must hold encrypted text.
        /// </summary>
        [Description("Enter new password for the specified entry")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [ShowDropDown(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password
        { get; set; }

        #endregion

        #region Password Binding

        /// <summary>
        /// Also expected to be encrypted, and it takes precedence over Password whenever its value
        /// is non-null.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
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
                // Declared outside the try so the catch block can pass the same connection to
                // CloseConnection; it stays null if CheckPersistanceConnection throws.
                RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory.ADConnection tempCon = null;
                try
                {
                    //Get the connection
                    tempCon = Helper.CheckPersistanceConnection(input.Get(context));
                    string sPassword = "";
                    // Only null switches to the Password property; an empty string bound here
                    // still wins and decrypts to an empty password.
                    if (PasswordBinding.Get(context) == null)
                    {
                        sPassword = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));;
                    }
                    else
                    {
                        sPassword = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    // The entry comes from the raw input cast to ADConnection; an input of any
                    // other type throws InvalidCastException here, which the catch reports.
                    DirectoryEntry theEntry = ((RALVIDOR.Flowster.ActivityLibrary.Classes.ADirectory.ADConnection)input.Get(context)).getADConnection();

                    // Assigning Path retargets this DirectoryEntry to the user object while
                    // keeping the credentials it was created with.
                    theEntry.Path = Entry.Get(context);

                    //set the password
                    if (!String.IsNullOrEmpty(sPassword))
                    {
                        // ADSI SetPassword sets the password without needing the old one, so the
                        // bound account must have reset rights.
                        theEntry.Invoke("SetPassword", new object[] { sPassword });
                    }
                    //save the values
                    theEntry.CommitChanges();
                    // Closing happens after CommitChanges so the change is written before the
                    // connection is released.
                    Helper.CloseConnection(input.Get(context), tempCon);
                }
                catch (Exception ex)
                {
                    // Errors from closing are swallowed so that the exception reported below is
                    // the one that interrupted the password change.
                    try
                    {
                        Helper.CloseConnection(input.Get(context), tempCon);
                    }
                    catch { }


                    // The message takes the outer Message and, when present, the inner exception's
                    // full ToString.
                    string sEx = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        sEx += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + sEx, context);

                    //We need to see if we must throw the error forward
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Thrown only when StopOnError is Yes; otherwise the failure is visible
                        // only in the tracked error.
                        throw new Exception(sEx);
                    }

                }
            }
        }

        #endregion
    }
}
