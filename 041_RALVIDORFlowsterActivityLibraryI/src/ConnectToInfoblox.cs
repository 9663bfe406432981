/*
 * Builds the connection object that the other Infoblox activities take as their Session input, and
 * checks that it works. Execute decrypts the stored or bound password. It then stores
 * TripleDES-encrypted forms of the base URL, user name and password in a
 * PersistableInfobloxConnection. It calls the ?_schema path through that object and writes the
 * object to the session output only if that call succeeds. Any failure becomes a formatted message
 * that is always tracked and rethrown when StopOnError is Yes.
 */
using System;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Infoblox.Designers;
namespace RALVIDOR.Flowster.ActivityLibrary.Infoblox.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect To Infoblox")]
    [CustomDescription("Connects to the specified Infoblox account and outputs a Infoblox client connection")]
	[ActivityTreePath("Flowster Solutions/Network/Infoblox")]
    [ShowInToolbox(true)]
    [Designer(typeof(ConnectToInfobloxDesigner))]
    public sealed class ConnectToInfoblox : RALVIDORActivityBase
    {
        #region Constructors

        public ConnectToInfoblox()
        {
            // Gives InfobloxVersion a literal default through the implicit string-to-InArgument
            // conversion, so the URL path ends in /wapi/v1.6 unless the user changes it.
            InfobloxVersion = "1.6";
        }
        #endregion

        #region Properties

        #region Input Parameters
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Infoblox IP")]
        [Description("Enter the IP for the Infoblox website")]
        [DefaultValue("")]

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> InfobloxIP { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Infoblox Version")]
        [Description("Enter the Version for the Infoblox account. E.g. 1.6")]
        [DefaultValue("")]

        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> InfobloxVersion { get; set; }

        [Category("Parameters")]

        [DisplayName("Username")]

        [Description("Enter the Username. E.g. 'Username'")]

        [DefaultValue("")]

        [Browsable(true)]

        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]

        public InArgument<String> User { get; set; }

        /// <summary>
        /// Holds the password in encrypted form, since Execute decrypts it with the same key it
        /// uses for the connection fields; as a plain property it cannot be bound to a workflow
        /// variable.
        /// </summary>
        [Category("Parameters")]

        [Browsable(true)]

        [DisplayName("Password")]

        [Description("Enter the Password")]

        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]

        public String Password { get; set; }

        /// <summary>
        /// When this evaluates to a non-null value it replaces Password entirely.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encrypted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]

        [Browsable(true)]

        [DisplayName("Password Binding")]

        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]

        public InArgument<String> PasswordBinding { get; set; }


        #endregion

        #region Output Parameters
        /// <summary>
        /// Set only after the schema call succeeds; on any failure it stays unassigned.
        /// </summary>
        [Category("Read-Only Output")]

        [DisplayName("Connection")]

        [Description("Outputs the Infoblox connection. The output of this activity should be used as input for all Connection parameters used for all activities placed under Infoblox category")]

        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]

        public OutArgument<Object> session { get; set; }

        #endregion

        #endregion

        #region Execute

        protected override void Execute(NativeActivityContext context)
        {
            // Nothing runs when Enabled is not Yes, and session is not set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // retrieve the password from base activity
                    String pass = "";
                    // A null binding falls back to the Password property; an empty string is not
                    // null, so it is still decrypted and used.
                    if (PasswordBinding.Get(context) == null)
                    {
                        pass = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        pass = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    // create the new infoblox Session
                    PersistableInfobloxConnection newPersistableIBConnection = new PersistableInfobloxConnection();
                    newPersistableIBConnection.BaseUrl = Encrypt.TripleDES(String.Format("https://{0}/wapi/v{1}", InfobloxIP.Get(context), InfobloxVersion.Get(context)), Globals.GetString(Globals.lsb));
                    newPersistableIBConnection.Username = Encrypt.TripleDES(User.Get(context), Globals.GetString(Globals.lsb));
                    newPersistableIBConnection.Password = Encrypt.TripleDES(pass, Globals.GetString(Globals.lsb));

                    try
                    {
                        // A GET of the ?_schema path checks that Invoke succeeds with these
                        // settings before the connection is handed out.
                        Classes.Infoblox.Invoke(newPersistableIBConnection, "?_schema", "GET", null);
                    }
                    catch
                    {
                        // The original exception is dropped, so the tracked message carries no
                        // inner detail in this case.
                        throw new Exception("Could not connect to the specified Infoblox account");
                    }

                    // assign the PersistableInfbloxConnection to the output parameter    
                    this.session.Set(context, newPersistableIBConnection);

                    // Track information if enabled
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Connection to the specified Infoblox account has been completed successfully", "Done", context);
                    }

                }
                catch (Exception ex)
                {
                    // prepare the error message
                    String errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Inner exception text is appended when present; the replacement thrown above
                    // never has one.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMsg = errMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Errors are tracked whether or not TrackOutputs is Yes.
                    TrackData("", errMsg, context);

                    // With StopOnError set to Yes the workflow faults; otherwise it continues with
                    // session unset, so later activities receive no connection.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMsg);
                    }
                }
            }
        }
        #endregion
    }
}
