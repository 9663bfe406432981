/*
 * Decrypts a string using a password that is itself held in encrypted form. Execute first recovers
 * the plain password through Decrypt.TripleDES, with a key obtained from
 * Globals.GetString(Globals.lsb). It takes that password from passwordBinding when the binding
 * yields a value, and from the password property otherwise. It then passes the content and the
 * recovered password to Crypto.Decrypt and writes the result to Output. Tracking records only a
 * fixed message, and errors report a fixed hint about the password instead of the exception's
 * message.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.ActiveDirectory.Helpers;
using RALVIDOR.Flowster.ActivityLibrary.StringOperations.Classes;
using RALVIDOR.Flowster.ActivityLibrary.StringOperations.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Data;
namespace RALVIDOR.Flowster.ActivityLibrary.StringOperations.Activities
{
    [CustomDescription("Decrypt the given String which were encryped with the EncryptString activity.")]
    [ActivityTreePath("Flowster Solutions/String Operations")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Decrypt String")]
    [Designer(typeof(CreateRandomStringDesigner))]
    public sealed class DecryptString : RALVIDORActivityBase
    {
        private const Int32 UPPERCASE = 0;
        private const Int32 LOWERCASE = 1;
        private const Int32 DIGITS = 2;
        private const Int32 MINUS = 3;
        private const Int32 UNDERLINE = 4;
        private const Int32 SPACE = 5;
        private const Int32 SPECIAL = 6;
        private const Int32 BRACKETS = 7;
        private const Int32 HIGH_ANSI = 8;

        public DecryptString()
            : base()
        {

        }

        /// <summary>
        /// String to decrypt
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("String to decrypt")]
        [Description("Add the string to decrypt")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> content { get; set; }

        /// <summary>
        /// Encryption Password
        /// </summary>
        [Description("Enter the password for the encryption")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string password { get; set; }

        /// <summary>
        /// Encryption Password
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the encryptiont. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> passwordBinding { get; set; }

        /// <summary>
        /// Output_Result
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Decrypted String")]
        [Description("Outputs the Decrypted String")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {
                    String sDecryptPassword = "";
                    // An unbound or null passwordBinding falls back to the password property. A
                    // bound empty string is not null, so it still takes the binding path.
                    if (passwordBinding.Get(context) == null)
                        sDecryptPassword = Decrypt.TripleDES(password, Globals.GetString(Globals.lsb));
                    else
                        sDecryptPassword = Decrypt.TripleDES(passwordBinding.Get(context), Globals.GetString(Globals.lsb));

                    // The content argument is passed to Crypto.Decrypt unchanged, together with
                    // the password recovered in the step above.
                    String sResult = Crypto.Decrypt(this.content.Get(context), sDecryptPassword);

                    this.Output.Set(context, sResult);

                    //Setup Tracking Outputs
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only a fixed sentence is tracked, so the decrypted value is kept out of
                        // the tracking records.
                        this.TrackData("", "The value was decrypted.", context);
                    }

                }
                catch (Exception exc)
                {
                    // The message leaves out the exception's own text, so a wrong password and
                    // other failures all read the same. Only the inner exception's text, when
                    // present, is added.
                    var errorMessage = "An error has occurred. Please check the password";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", errorMessage, context);
                    // The error is rethrown as a new Exception only when StopOnError is "Yes".
                    // Otherwise Output stays unset and the workflow continues.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }

                }

            }

        }

    }
}
