/*
 * Builds an IBM Notes connection object for later activities in the workflow, without calling any
 * server here. It collects a server name, a username and a password into a DominoConnection and
 * publishes that object through the session output. The password comes from PasswordBinding when
 * that evaluates to non-null, and otherwise from the plain Password property. It is stored
 * unchanged in EncryptedPassword. The remove and rights activities take this object as their
 * Connection input and cast it back to DominoConnection. Execute runs only when Enabled is Yes.
 * Failures are reported through TrackData, and StopOnError decides whether the outer handler
 * rethrows.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Activities
{
    /// <summary>
    /// A class that represents an activity which connects to IBM Notes server and create a session.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect To IBM Notes")]
    [CustomDescription("Connects to the specified IBM Notes account and outputs a IBM Notes client connection")]
    [ActivityTreePathAttribute("Flowster Solutions/Mail/IBM Notes")]
    [ShowInToolbox(true)]
    [Designer(typeof(Designers.LotusNotesConnectionDesigner))]
    public sealed class IBMNotesConnection : RALVIDORActivityBase
    {
        #region Constructors

        /// <summary>
        /// The constructor sets nothing, so Password stays null until the editor assigns a value.
        /// </summary>
        public IBMNotesConnection()
        {
        }

        #endregion

        #region Parameters

        /// <summary>
        /// Gets or sets the Server Name paramater
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Server Name")]
        [Description("Enter the Server Name")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ServerName { get; set; }

        /// <summary>
        /// Gets or sets the User Name paramater
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the User Name")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Gets or sets the Password parameter
        /// </summary>
        [Description("Enter the password for the IBM Notes username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the Password Binding parameter
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the IBM Notes. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Gets or sets the Connection output property
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs a IBM Notes connection. The Ouput of this activity should be used as Input for all Connection parameters used for all activities placed under IBM Notes category.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> session { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Execute method
        /// </summary>
        /// <param name="context">NativeActivityContext context</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Enum.GetName yields the text Yes. Unless Enabled equals exactly that text, the whole
            // activity is skipped and session is never set.
            if (Enabled == Enum.GetName(typeof(YesNoEditor.YesNo), YesNoEditor.YesNo.Yes))
            {
                // The outer handler sees only exceptions that escape the inner block. It adds any
                // inner-exception detail to the message and rethrows only when StopOnError is Yes.
                try
                {
                    // The inner handler absorbs every failure while the connection is built and
                    // only tracks it with status failed, so StopOnError has no effect on these
                    // errors.
                    try
                    {
                        string password = "";
                        string server_Name = this.ServerName.Get(context);

                        //
                        // Get All parameters
                        //
                        if (PasswordBinding.Get(context) == null)
                        {
                            // Only a null binding falls back to the property, so an empty string
                            // from the binding still counts as supplied and replaces Password.
                            password = this.Password;
                        }
                        else
                        {
                            password = PasswordBinding.Get(context);
                        }

                        // The new object is only filled through property setters here, and nothing
                        // else is called on it.
                        Classes.DominoConnection ds = new Classes.DominoConnection();

                        // The chosen value is stored without any decryption. The remove and rights
                        // activities decrypt their own password inputs rather than reading this
                        // field.
                        ds.EncryptedPassword = password;
                        ds.Username = this.Username.Get(context);
                        ds.ServerName = this.ServerName.Get(context);

                        // session is typed object, so every consumer has to cast it back to
                        // DominoConnection, as the other activities in this folder do with a
                        // direct cast.
                        this.session.Set(context, ds);
                    }
                    catch (Exception ex)
                    {
                        // This handler passes the exception text as the first TrackData argument,
                        // while the outer handler passes its message as the second.
                        this.TrackData(ex.Message, "failed", context);
                    }

                    // This line is reached after the inner block either finishes or tracks its
                    // failure, so this completion message depends only on TrackOutputs.
                    if (this.TrackOutputs == Enum.GetName(typeof(YesNoEditor.YesNo), YesNoEditor.YesNo.Yes))
                    {
                        this.TrackData("Connection to the specified IBM Notes account has been completed successfully", "done", context);
                    }
                }
                catch (Exception exception)
                {
                    // For example, an exception Boom that has an inner exception gives: An error
                    // has occurred. The error is "Boom", then a new line with the inner
                    // exception's full ToString text in quotes.
                    string message = "An error has occurred. The error is \"" + exception.Message + "\"";
                    if (exception.InnerException != null && exception.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + exception.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", message, context);
                    // Only this branch can fault the workflow, and the new Exception carries just
                    // the composed message, not the original exception object.
                    if (this.StopOnError == Enum.GetName(typeof(YesNoEditor.YesNo), YesNoEditor.YesNo.Yes))
                        throw new Exception(message);
                }
            }
        }

        #endregion
    }
}
