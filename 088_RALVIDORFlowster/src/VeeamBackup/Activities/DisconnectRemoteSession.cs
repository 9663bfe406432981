/*
 * Ends the remote desktop session of a given user on a remote server and reports success as a
 * Boolean. When the workflow runtime calls Execute, it first checks that RemoteUser is filled in,
 * then picks and decrypts a password. Execute then opens a local PowerShell runspace and runs
 * invoke-command against ServerName, where a script looks up the user's sessions and disconnects
 * them. Output becomes true only when the remote call reports no errors, and false whenever the
 * catch block runs. Errors are tracked and rethrown only under StopOnError.
 */
namespace RALVIDOR.Flowster.VeeamBackup.Activities
{
using RALVIDOR.Helpers.Cryptography;
    using System;
    using System.Activities;
    using System.Activities.Statements;
    using System.ComponentModel;
    using System.Linq;
    using System.Management.Automation.Runspaces;
    using System.Management.Automation;
    using System.Security;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using System.Activities.Presentation.PropertyEditing;
    using System.Xml.Serialization.Advanced;
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.cmdline_16x16.png")]
    [DisplayName("Disconnect Remote Session")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.CustomDescription("Disconnects the specified remote session")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePath("Flowster Solutions/Server virtualization/VMware/Horizon View")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.VMware.Designers.DisconnectRemoteSessionDesigner))]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolbox(false)]
    public sealed class DisconnectRemoteSession : RALVIDORActivityBase
    {

        public DisconnectRemoteSession()
        {
           
        }

        /// <summary>
        /// Used as the ComputerName of invoke-command; the disconnect script runs on this host.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Server")]
        [Description("The Name or IP of the View Connections Server host")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ServerName
        {
            get;
            set;
        }


        /// <summary>
        /// Optional. When blank, no Credential is added and invoke-command uses the identity of the
        /// process running the workflow; a supplied password is then decrypted but unused.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("User")]
        [Description("Enter the Domain and the Username with rights on the View Connections Server host. E.g. 'DemoDomain\\Username'")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> User
        {
            get;
            set;
        }

        /// <summary>
        /// Encrypted text, decrypted with Decrypt.TripleDES and used only when PasswordBinding
        /// evaluates to blank.
        /// </summary>
        [Description("Enter the password for the specified user")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public String Password
        {
            get;
            set;
        }

        /// <summary>
        /// Wins over Password whenever its runtime value is non-blank, and is decrypted with the
        /// same key.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the specified user. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding
        {
            get;
            set;
        }

        /// <summary>
        /// The account whose sessions are targeted. It is passed to the remote script as an
        /// argument bound to $remoteUser, not pasted into the script text.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Remote User")]
        [Description("Enter the Domain and the Username for the remote session to be disconnected. E.g. 'DemoDomain\\Username'")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RemoteUser
        {
            get;
            set;
        }



        /// <summary>
        /// True after a remote call that recorded no errors, and false when any exception is
        /// caught. It is left unassigned when Enabled is not Yes.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the status of the operation.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]

        public OutArgument<Boolean> Output
        {
            get;
            set;

        }

        /// <summary>
        /// All steps share one try block, so validation, decryption and remoting failures are
        /// handled identically.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Only the exact string name of the Yes member enables the activity; anything else
            // returns without setting Output.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {


                    // Throwing here instead of returning routes a blank remote user through the
                    // catch, so Output becomes false and the message is tracked like any other
                    // error.
                    if (string.IsNullOrWhiteSpace(this.RemoteUser.Get(context)))
                    {
                        throw new Exception("Please specify a valid Remote User");
                    }


                    string serverName = this.ServerName.Get(context);

                  String decryptedPassword = "";

                  // With binding blank and Password set, the stored Password is decrypted. With a
                  // non-blank binding, the binding is decrypted and Password is ignored. With both
                  // blank, the password stays "".
                  if (string.IsNullOrWhiteSpace(this.PasswordBinding.Get(context)) && !string.IsNullOrWhiteSpace(this.Password))
                  {
                      decryptedPassword = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
                  }
                  else if (!string.IsNullOrWhiteSpace(this.PasswordBinding.Get(context)))
                  {
                      decryptedPassword = Decrypt.TripleDES(this.PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                  }


                  // The local runspace only carries invoke-command; the session cmdlets execute on
                  // the remote server.
                  using (Runspace runspace = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault()))
                  {
                      runspace.Open();

                      PowerShell invoker = PowerShell.Create();
                      invoker.Runspace = runspace;

                      invoker.AddCommand("invoke-command");
                      invoker.AddParameter("ComputerName", serverName);

                      // A credential is attached only for a non-blank User, pairing it with the
                      // SecureString built from the decrypted password.
                      if (!string.IsNullOrWhiteSpace(this.User.Get(context)))
                      {
                          PSCredential cred = new PSCredential(this.User.Get(context), ConvertToSecureString(decryptedPassword));
                          invoker.AddParameter("Credential", cred);
                      }

                      // On the remote host this loads every snap-in matching vm*, finds the
                      // sessions of $remoteUser and pipes each one into the disconnect cmdlet.
                      ScriptBlock sc = ScriptBlock.Create("param($remoteUser) add-pssnapin vm*; Get-RemoteSession -username $remoteUser | Send-SessionDisconnect");
                      invoker.AddParameter("ScriptBlock", sc);
                      invoker.AddParameter("ArgumentList", new object[] { this.RemoteUser.Get(context) });

                      // The returned objects are discarded; success is judged only by HadErrors
                      // below.
                      invoker.Invoke();

                      // Non-terminating remote errors do not throw from Invoke, so the first
                      // recorded one is rethrown to reach the catch before Output is set to true.
                      if (invoker.HadErrors == true)
                      {
                          throw invoker.Streams.Error.ReadAll().First().Exception;
                      }

                      this.Output.Set(context, true);

                  }

                  // Tracks the literal "True", because reaching this point means Output was just
                  // set to true.
                  if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                  {                
                      this.TrackData("Output", true.ToString(), context);
                  }



                }
                catch (Exception ex)
                {

                    // Set before the error handling so the workflow sees false even when the
                    // exception is swallowed because StopOnError is not Yes.
                    this.Output.Set(context, false);

                    // Includes the full ToString of any inner exception, with type and stack
                    // trace, in the tracked text.
                    string errorInfo = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorInfo = errorInfo + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", "Error : " + errorInfo, context);

                    // Only the composed message survives the rethrow; the original exception
                    // object is not attached as inner.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorInfo);
                    }

                }

            }
        }

        /// <summary>
        /// A blank or null source yields null. Any other string is copied character by character
        /// into a new, still writable SecureString.
        /// </summary>
        public SecureString ConvertToSecureString(string Source)
        {
            if (string.IsNullOrWhiteSpace(Source))
            {
                return null;
            }
            else
            {
                var securedPassword = new SecureString();
                foreach (Char c in Source.ToCharArray())
                    securedPassword.AppendChar(c);
                return securedPassword;
            }
        }
    }
}
