/*
 * Defines a workflow activity that builds a connection object from a host address, an API version,
 * a user name and a decrypted password. It hands that object to later activities through its
 * session output. Execute does nothing unless the base class's Enabled value is Yes. It decrypts
 * the password from the binding argument when that is set, or otherwise from the designer-entered
 * Password property, then constructs AlgoSecConnection and stores it. Any exception becomes a
 * tracked error message and is rethrown only when StopOnError is Yes, so otherwise the workflow
 * continues with session left unset.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.ComponentModel;

using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.AlgoSec;
using RALVIDOR.Flowster.ActivityLibrary.AlgoSec.Designers;
using RALVIDOR.Flowster.ActivityLibrary.AlgoSec.Classes;
using System.Activities.Presentation.PropertyEditing;

namespace RALVIDOR.Flowster.ActivityLibrary.AlgoSec.Activities
{
    #region Methods

    /// <summary>
    /// The attributes place the activity in the toolbox tree and attach its designer. The class
    /// itself holds only argument definitions and Execute.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect To AlgoSec")]
    [CustomDescription("Connects to the specified AlgoSec account and outputs a AlgoSec client connection")]
    [ActivityTreePath("Flowster Solutions/Network/AlgoSec")]
    [ShowInToolbox(true)]
    [Designer(typeof(ConnectToAlgoSecDesigner))]
    public sealed class ConnectToAlgoSec : RALVIDORActivityBase
    {
        #region Constructors

        public ConnectToAlgoSec()
        {
            // A string assigned to an InArgument<string> converts implicitly to a literal
            // argument, so a newly placed activity already carries version "1.0" even though
            // DefaultValue shows empty.
            AlgoSecVersion = "1.0";
        }

        #endregion

        #region Properties

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("AlgoSec IP")]
        [Description("Enter the IP for the AlgoSec website")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AlgoSecIP { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("AlgoSec Version")]
        [Description("Enter the AlgoSec Rest API version")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AlgoSecVersion { get; set; }

        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the Username. E.g. 'Username'")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> User { get; set; }

        /// <summary>
        /// This is a plain string fixed at design time, not a runtime argument, and it must already
        /// be encrypted because Execute decrypts it before use.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Description("Enter the Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Whenever this argument evaluates to non-null, it takes precedence over Password.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encrypted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Typed as object so it can be bound to the object-typed Connection inputs of the other
        /// activities, which cast it back to AlgoSecConnection.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs the AlgoSec connection. The output of this activity should be used as input for all Connection parameters used for all activities placed under AlgoSec category")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> session { get; set; }
        #endregion

        #region Protected Methods

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Get account credentials
                    string password = "";

                    // Only null falls back to Password, so a binding that evaluates to an empty
                    // string is still the one decrypted.
                    if (PasswordBinding.Get(context) == null)
                    {
                        // Both password sources are decrypted with the same key obtained from
                        // Globals, so either must have been encrypted with that key.
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }


                    //Call AlgoSec class
                    var result = new AlgoSecConnection(AlgoSecIP.Get(context), AlgoSecVersion.Get(context), User.Get(context), password);

                    //Set output data
                    session.Set(context, (object)result);

                    // Success is tracked only on request, while errors below are tracked
                    // unconditionally.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Connection to the specified AlgoSec account has been completed successfully", "Done", context);
                    }
                }
                catch (Exception e)
                {
                    // For example, a message of Timeout gives: An error has occurred. The error is
                    // "Timeout".
                    string error = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    // InnerException.ToString includes the inner type name and stack trace, not
                    // just its message.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    //Track error
                    TrackData("", error, context);

                    // The rethrown exception carries only the composed text, so callers lose the
                    // original exception type.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Fail the activity
                        throw new Exception(error);
                    }
                }
            }
        }

        #endregion
    }

    #endregion
}
