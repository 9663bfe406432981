/*
 * Builds an Office365 connection object from workflow inputs and does not contact any server.
 * Execute reads the user name and picks the password: it uses PasswordBinding when that argument
 * yields a non-null value, and otherwise the design-time Password property. It stores both in a
 * new Connection and writes that to the session output. The password is copied into
 * Connection.EncryptedPassword unchanged, and the Get activities in this library cast that output
 * back to Connection and decrypt the password with TripleDES before each request. Nothing runs
 * unless the inherited Enabled setting equals the YesNo editor's Yes text.
 */
using RALVIDOR.Flowster.ActivityLibrary.Office365.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Office365.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Office365.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect To Office365")]
    [CustomDescription("Connects to the specified Office365 account and outputs a Office365 client connection")]
    [ActivityTreePath("Flowster Solutions/Cloud/Office365")]
    [ShowInToolbox(true)]
    [Designer(typeof(Office365ConnectionDesigner))]
    public sealed class ConnectToOffice365 : RALVIDORActivityBase
    {
        public ConnectToOffice365()
        {
        }

        [Category("Parameters")]
        [DisplayName("Office365 User")]
        [Description("Enter the Office365 User")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> User { get; set; }

        /// <summary>
        /// A plain string rather than an argument, so its value is fixed in the workflow
        /// definition; it is read only when PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the password for the Office365 username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Evaluated at run time and takes precedence over Password whenever it yields a non-null
        /// value.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the Office365. (This parameter is used only when the user wants to send an encrypted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Typed Object so it can be bound to the InArgument&lt;object&gt; connection parameter of
        /// the Get activities, which cast it back to Connection.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs a Office365 connection. The Ouput of this activity should be used as Input for all Connection parameters used for all activities placed under Office365 category.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Object> session { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    try
                    {
                        String Password_ = "";
                        string User_ = User.Get(context);
                        // Only null falls back to Password; a bound empty string is used as the
                        // password.
                        if (PasswordBinding.Get(context) == null)
                        {
                            Password_ = Password;
                        }
                        else
                        {
                            Password_ = PasswordBinding.Get(context);
                        }

                        // The password is stored exactly as received; decryption happens later, in
                        // each consumer's request.
                        session.Set(context, new Connection() { EncryptedPassword = Password_, Username = User_ });
                    }
                    catch (Exception ex)
                    {
                        // A failure reading the arguments or setting the output is recorded here
                        // with status "failed" and not rethrown, so the outer catch and
                        // StopOnError are not reached for it.
                        TrackData(ex.Message, "failed", context);
                    }

                    // The completion message is tracked only when TrackOutputs is set to Yes.
                    if (TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Connection to the specified Office365 account has been completed successfully", "done", context);
                    }
                }
                catch (Exception ex)
                {
                    // For a message x the text becomes: An error has occurred. The error is "x";
                    // the inner exception's full ToString text is appended on a new line when
                    // present.
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", error, context);
                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // continues.
                    if (StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(error);
                }
            }
        }
    }
}
