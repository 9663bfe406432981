/*
 * Opens a live connection to a Configuration Manager site through its WQL provider or, depending
 * on Persistable, packs the server, user and re-encrypted password into a PersistanceConnection
 * instead. Execute does nothing unless the inherited Enabled flag is Yes. It resolves a clear
 * password, branches on Persistable and writes the result to the untyped Output argument.
 * Exceptions are tracked and rethrown only when StopOnError is Yes, so otherwise a failed run
 * finishes with Output unset.
 */
using RALVIDOR.Helpers.Cryptography;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect To SCCM")]
    [CustomDescriptionAttribute("Connects to SCCM (Microsoft System Center Configuration Manager)")]
    [ActivityTreePathAttribute("Flowster Solutions/Deployment/SCCM")]
    [Designer(typeof(ActivityLibrary.CISCOUCS.Designers.ConnectDesigner))]
    [ShowInToolboxAttribute(true)]
    public sealed class ConnectToSCCM : RALVIDORActivityBase
    {
        /// <summary>
        /// Presets Persistable to the text "True", so a newly added activity takes the
        /// live-connection branch of Execute unless the designer changes it.
        /// </summary>
        public ConnectToSCCM()
            : base()
        {
            this.Persistable = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
        }

        #region ReadOnly Outputs
        /// <summary>
        /// Typed as Object because Execute stores either a connected WqlConnectionManager or a
        /// PersistanceConnection here, and consumers must handle both shapes.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output"), Description("Output of SCCM connection"), Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<System.Object> Output { get; set; }
        #endregion

        #region Parameters
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Persistance")]
        [Description("Enable this parameter in order to serialize activities for persistance")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string Persistable { get; set; }

        [Category("Parameters")]
        [DisplayName("Server Path")]
        [Description("Enter the SCCM server path - ServerName e.g. SCCMServer")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SCCMConfig { get; set; }

        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the SCCM username e.g. Domain\\Demouser")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// A plain string, so it is fixed at design time; Execute treats its value as TripleDES
        /// ciphertext, not as a clear password.
        /// </summary>
        [Description("Enter the password for the SCCM username")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }


        [Description("Bind to a variable containing the encrypted password for the SCCM. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }
        #endregion

        #region Activity Execution
        protected override void Execute(NativeActivityContext context)
        {
            try
            {

                if (Enabled == YesNoEditor.YesNo.Yes.ToString())
                {

                    string decrpassword = "";
                    // The binding is used whenever it evaluates to non-null; only otherwise is the
                    // design-time Password read. Both sources are decrypted with the same key
                    // taken from Globals.
                    if (PasswordBinding.Get(context) == null)
                    {
                        decrpassword = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        decrpassword = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // An empty, whitespace or "True" Persistable gives a live connection; any
                    // other value, for example "False", goes to the persisted branch.
                    if ((string.IsNullOrWhiteSpace(Persistable) || Persistable == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString()))
                    {
                        WqlConnectionManager connection = new WqlConnectionManager(new SmsNamedValuesDictionary());
                        // Connect gets the decrypted clear password; if it throws, Output is never
                        // set and control jumps to the catch block.
                        connection.Connect(this.SCCMConfig.Get(context), this.Username.Get(context), decrpassword);
                        this.Output.Set(context, connection);

                        // Tracked only after Connect has returned without throwing.
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("Output", "Trying to connect...", context);
                    }
                    else
                    {
                        PersistanceConnection persistanceConnection = new PersistanceConnection();
                        persistanceConnection.SCCMConfig = SCCMConfig.Get(context);
                        persistanceConnection.username = Username.Get(context);
                        // Encrypted again with the same key, so the persisted object carries
                        // ciphertext rather than the clear text held in decrpassword.
                        persistanceConnection.password = Encrypt.TripleDES(decrpassword, Globals.GetString(Globals.lsb));
                        this.Output.Set(context, persistanceConnection);

                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("Output", "Connection persisted", context);
                    }
                }
            }
            catch (Exception ex)
            {
                // The short message is tracked here and the fuller one below, so each failure
                // produces two tracking entries.
                TrackData("", "Error: " + ex.Message, context);
                // Set up error message
                string sMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                // The inner exception is rendered with ToString, which includes its type and stack
                // trace as well as its message.
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    sMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }
                TrackData("", sMessage, context);
                // The new exception carries only the composed text, without the original as its
                // inner exception. When StopOnError is not Yes the error is swallowed and the
                // activity completes normally.
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    throw new Exception(sMessage);

            }
        }
        #endregion
    }
}
