/*
 * Opens a VMware connection and outputs it as the Connection argument that the other VMware
 * activities consume. Execute first normalises the host name into an SDK URL and decrypts the
 * supplied password with TripleDES. It then branches on Persistable. By default it logs in at once
 * and outputs a Connection wrapping the live client; otherwise it outputs a PersistanceConnection
 * that stores only the URL, the username and a re-encrypted password. The removal and disconnect
 * activities pass that output to Utils.PersistanceConnectionCheck to get a usable client.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.ComponentModel;
using System.Text;
using VMware.Vim;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [CustomDescription("Connects to a VMware Host." +
        "The Output of this activity should be used as Input for all Connection parameters used for all activities found under VMware directory")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMwareConnectDesigner))]
    [DisplayName("Connect to host")]
    public sealed class VMwareConnect : RALVIDORActivityBase
    {
        /// <summary>
        /// Defaults make a new instance use https and log in immediately rather than produce a
        /// persistable connection.
        /// </summary>
        public VMwareConnect()
        {
            UseSecure = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            Persistable = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        #region Arguments

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Host Name")]
        [Description("Enter Host Name or IP address of target machine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> hostName { get; set; }

        /// <summary>
        /// Plain string set in the designer rather than an argument; only blank or the False name
        /// selects an immediate login, and any other value selects the persistable output.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Persistance")]
        [Description("Enable this parameter in order to serialize activities for persistance")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string Persistable { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the Username for the user to query to the remote computer")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> username { get; set; }

        /// <summary>
        /// Parsed with Boolean.Parse only when the host name lacks a scheme, so a value other than
        /// True or False fails only in that case.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Use Secure")]
        [Description("Choose whether to use secure communication ('https') or standard ('http')")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string UseSecure { get; set; }

        /// <summary>
        /// Design-time value expected to be TripleDES ciphertext; it is used only when
        /// PasswordBinding yields null.
        /// </summary>
        [Description("Enter the password for the user to query to the remote computer. If querying the local computer this property is ignored")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public String Password { get; set; }

        /// <summary>
        /// Takes priority over Password whenever it yields a non-null value, even an empty one, and
        /// is decrypted with the same key.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the remote computer. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { set; get; }

        /// <summary>
        /// Holds either a Connection around a logged-in client or a PersistanceConnection with no
        /// session yet, depending on Persistable.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs a VMware connection. The Output of this activity should be used as Input for all Connection parameters used for all activities found under VMware directory")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<object> Output { get; set; }

        #endregion
        protected override void Execute(NativeActivityContext context)
        {
            
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            try
            {
                // A null host name fails at the StartsWith check below and ends in the catch
                // block.
                string url = hostName.Get(context);
              
                if (!url.StartsWith("https://") && !url.StartsWith("http://"))
                {
                    if (Boolean.Parse(UseSecure))
                    {
                        url = "https://" + url; 
                    }
                    else
                    {
                        url = "http://" + url;
                    }
                }
                
                if (!url.EndsWith("/sdk"))
                {
                    url = url + "/sdk";
                }

                String passwordCleared = "";
                if (PasswordBinding.Get(context) == null)
                {
                    // Both sources hold ciphertext decrypted with the key returned by
                    // Globals.GetString(Globals.lsb); the cleartext is either passed to Connect or
                    // encrypted again, and is never output.
                    passwordCleared = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
                }
                else
                {
                    passwordCleared = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                }

                VMwareSVC.Connect client;

                if ((string.IsNullOrWhiteSpace(Persistable)) || (Persistable == TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString()))
                {
                    // Login runs during this activity, so the Connection set as output already
                    // carries an authenticated session.
                    client = new VMwareSVC.Connect(url, username.Get(context), passwordCleared);
                    client.Login();
                    
                    Output.Set(context, new Connection(client));
                }
                else
                {
                    // No login is attempted on this branch; the object keeps only address,
                    // username and the password encrypted again under the same key, so the
                    // workflow can be persisted and a client built from it later.
                    PersistanceConnection conn = new PersistanceConnection();
                    conn.Address = url;
                    conn.Username = username.Get(context);
                    conn.Password = Encrypt.TripleDES(passwordCleared, Globals.GetString(Globals.lsb));
                    Output.Set(context, conn);
                }

                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    TrackData("Output", Output.Get(context).ToString(), context);
                }
            }
            catch (Exception ex)
            {
                string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                TrackData("", error, context);

                // If StopOnError is Yes the error is rethrown and Output stays unset; otherwise
                // the failure is only tracked and the workflow continues without a connection.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(error);
                }
            }
        }
    }
}
