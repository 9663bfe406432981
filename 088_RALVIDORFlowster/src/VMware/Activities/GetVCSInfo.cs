/*
 * Fetches the settings of one connection broker from a remote server and returns them as a
 * string-to-string dictionary. The workflow runtime calls Execute, which reads the designer-bound
 * arguments and picks and decrypts a password. Execute then opens a local PowerShell runspace and
 * uses invoke-command to run a short script on the server named by ServerName. The properties of
 * the returned objects are flattened into Output and can be echoed to the tracking log. Any
 * failure is logged through TrackData and is rethrown only when StopOnError is Yes;
 * ConvertToSecureString turns the decrypted password into the form PSCredential needs.
 */
namespace RALVIDOR.Flowster.VMware.Activities
{
using RALVIDOR.Helpers.Cryptography;
    using System;
    using System.Activities;
    using System.Activities.Statements;
    using System.Collections.Generic;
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
    [DisplayName("Get View Connection Server Information")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.CustomDescription("Display the configuration settings of a View Connection Server instance.")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePath("Flowster Solutions/Server virtualization/VMware/Horizon View")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.VMware.Designers.GetVCSInfoDesigner))]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolbox(false)]
    public sealed class GetVCSInfo : RALVIDORActivityBase
    {

        public GetVCSInfo()
        {
           
        }

        /// <summary>
        /// Passed to invoke-command as ComputerName, so the local PowerShell pipeline opens a
        /// remote session to this host and runs the script there.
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
        /// Sent to the remote script through ArgumentList and bound to its $brokerId parameter, so
        /// the value is never parsed as script text.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Broker ID")]
        [Description("The name of the connection broker for which the info is retrieved. E.g. 'VCSBROKER01'")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> BrokerID
        {
            get;
            set;
        }

        /// <summary>
        /// Optional. When blank, no Credential parameter is added and invoke-command connects with
        /// the identity of the process running the workflow; any password is still decrypted but
        /// goes unused.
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
        /// Holds encrypted text, not a plain password. Execute passes it through Decrypt.TripleDES
        /// and uses it only when PasswordBinding evaluates to blank.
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
        /// Takes precedence over Password whenever its runtime value is non-blank, and is decrypted
        /// with the same key.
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
        /// Set once per successful run with one entry per property of the remote results; on a
        /// caught error it is never assigned.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary of <string,string> containing a list of name-value pairs of information.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]

        public OutArgument<Dictionary<String,String>> Output
        {
            get;
            set;

        }

        /// <summary>
        /// Does all its work synchronously inside one try block, so a failure in argument reading,
        /// decryption, remoting or flattening reaches the same catch and error handling.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the name of the Yes member, so any other value
            // ends the activity silently with Output unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {

                  string serverName = this.ServerName.Get(context);
                  string brokerID = this.BrokerID.Get(context);

                  Dictionary<string,string> res = new Dictionary<string,string>();
                  String decryptedPassword = "";

                  // Chooses the password source. With binding "" and Password "abc", the Password
                  // ciphertext is decrypted. With a non-blank binding, the binding is decrypted
                  // whatever Password holds. With both blank, decryptedPassword stays "".
                  if (string.IsNullOrWhiteSpace(this.PasswordBinding.Get(context)) && !string.IsNullOrWhiteSpace(this.Password))
                  {
                      decryptedPassword = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
                  }
                  else if (!string.IsNullOrWhiteSpace(this.PasswordBinding.Get(context)))
                  {
                      decryptedPassword = Decrypt.TripleDES(this.PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                  }


                  // The local default runspace only hosts invoke-command; the snap-in cmdlets in
                  // the script run on the remote host.
                  using (Runspace runspace = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault()))
                  {
                      runspace.Open();

                      PowerShell invoker = PowerShell.Create();
                      invoker.Runspace = runspace;

                      invoker.AddCommand("invoke-command");
                      invoker.AddParameter("ComputerName", serverName);

                       // The credential is built only when a user name is given, and it pairs that
                       // name with the SecureString form of the decrypted password.
                       if (!string.IsNullOrWhiteSpace(this.User.Get(context)))
                       {
                           PSCredential cred = new PSCredential(this.User.Get(context), ConvertToSecureString(decryptedPassword));
                           invoker.AddParameter("Credential", cred);
                       }


                      // The remote script loads every snap-in whose name starts with vm, queries
                      // the broker given by $brokerId, and writes the result back as the pipeline
                      // output.
                      ScriptBlock sc = ScriptBlock.Create("param($brokerId) add-pssnapin vm*; $res = Get-ConnectionBroker -broker_id $brokerId;$res;");
                      invoker.AddParameter("ScriptBlock", sc);
                      invoker.AddParameter("ArgumentList", new object[] { brokerID });

                      // Invoke blocks until the remote command finishes. Non-terminating remote
                      // errors do not throw here but are collected in the error stream.
                      System.Collections.ObjectModel.Collection<PSObject> results = invoker.Invoke();

                      // Turns the first recorded error into a thrown exception, so remote failures
                      // go through the same catch as local ones and Output is not set.
                      if (invoker.HadErrors == true)
                      {
                          throw invoker.Streams.Error.ReadAll().First().Exception;
                      }

                      // Every property of every returned object goes into one dictionary. If a
                      // second object has a property name already present, Add throws; a null
                      // property value makes ToString throw. Either way control goes to the catch.
                      foreach (var item in results)
                      {
                          foreach (var prop in item.Properties)
                          {
                              res.Add(prop.Name, prop.Value.ToString());
                          }
                      }

                      this.Output.Set(context, res);

                  }

                  // Entries are numbered from 1 in dictionary enumeration order. A broker with
                  // properties Name=B1 and Enabled=True is tracked as "Output[1]:" "Name - B1" and
                  // "Output[2]:" "Enabled - True".
                  if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                  {
                      int count = 1;
                      foreach (KeyValuePair<string, string> item in res)
                      {                  
                          this.TrackData("Output[" + count.ToString() + "]:", item.Key + " - " + item.Value, context);
                          count++;
                      }
                  }



                }
                catch (Exception ex)
                {

                    // The inner exception is added with ToString, so its type and stack trace
                    // appear in the tracked message, not just its text.
                    string errorInfo = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorInfo = errorInfo + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", "Error : " + errorInfo, context);

                    // The new exception carries only the composed text; the original exception
                    // type and stack are not attached.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorInfo);
                    }

                }

            }
        }

        /// <summary>
        /// Returns null for a null, empty or whitespace string. Otherwise it copies the characters
        /// one by one into a new SecureString, which is left writable.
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
