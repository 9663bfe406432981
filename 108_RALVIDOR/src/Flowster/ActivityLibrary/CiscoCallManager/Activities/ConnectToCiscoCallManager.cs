/*
 * Workflow activity that opens a Cisco Call Manager session from host, port, SSL flag, username,
 * password and API version, and passes it to later activities through its Connection output. When
 * Enabled is Yes, Execute decrypts the password with TripleDES, then builds a CallManagerSession
 * and checks IsConnected. The password comes from PasswordBinding when that evaluates to non-null,
 * otherwise from the design-time Password. A connected session is written to Connection and
 * optionally tracked, while an unconnected one raises an exception. Every exception becomes a
 * message passed to TrackData, and it is rethrown only when StopOnError is Yes, so otherwise the
 * workflow carries on without Connection having been set by this run.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;

using RALVIDOR.Flowster.Common.ActivityLibrary.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using static RALVIDOR.Flowster.ActivityLibrary.Classes.CiscoCallManager;
using RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.CiscoCallManager.Activities
{
    #region ACTIVITY CONNECT TO CISCO CALL MANAGER

    /// <summary>
    /// ACTIVITY CONNECTTOCISCOCALLMANAGER
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect To Cisco Call Manager")]
    [CustomDescriptionAttribute("Connects and returns a Cisco Call Manager connection")]
    [ActivityTreePathAttribute("Flowster Solutions/Cisco Call Manager")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(ConnectToCiscoCallManagerDesigner))]
    public sealed class ConnectToCiscoCallManager : RALVIDORActivityBase
    {
        /// <summary>
        /// Sets the designer defaults of port 8443, SSL on and API version 11.5, which the user can
        /// override in the property grid.
        /// </summary>
        public ConnectToCiscoCallManager()
        {
            this.Port = (InArgument<int>)8443;
            // UseSSL is a plain string that Execute compares with TrueFalse.True.ToString(), so
            // SSL is on only when it holds exactly that enum name; any other text turns it off.
            this.UseSSL = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            this.ApiVersion = (InArgument<double>)11.5;
        }


        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("API Host")]
        [Description("Enter the Call Manager API host")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> HostName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("API Port")]
        [Description("Enter the Call Manager API port")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Port { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Authentication")]
        [DisplayName("Use SSL")]
        [Description("Specify whether to use SSL or not")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public String UseSSL { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("API Version")]
        [Description("Enter the API version to be used")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<double> ApiVersion { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the username with access to the Cisco Call Manager API")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Username { get; set; }

        /// <summary>
        /// Password is a plain string rather than an InArgument, so it is fixed at design time and
        /// read without the context; it is stored encrypted, because Execute always decrypts it
        /// before use.
        /// </summary>
        [Description("Enter the user password")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public String Password { get; set; }

        /// <summary>
        /// When this binding evaluates to non-null it takes precedence over Password.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        //Add OUT ARGUMENT for Connection
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs the Cisco Call Manager connection. The output from this activity should be used as an input for the Connection parameters, existing in all the activities placed under the 'Cisco Call Manager' category")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Object> Connection { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            //Check if the activity is enabled
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string resultPassword = "";

                    // Only a null binding value falls back to the design-time Password; any other
                    // bound value is the one decrypted.
                    if (PasswordBinding.Get(context) == null)
                    {
                        // Both branches decrypt with the same key from
                        // Globals.GetString(Globals.lsb); a decryption failure is thrown inside
                        // the try and reported by the catch below.
                        resultPassword = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        resultPassword = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // The SSL argument is the boolean result of the UseSSL string comparison, so
                    // for example "True" gives true and "False" gives false.
                    CallManagerSession myConnection = new CallManagerSession(HostName.Get(context),
                                                          Port.Get(context),
                                                          UseSSL == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString(),
                                                          Username.Get(context),
                                                          resultPassword,
                                                          ApiVersion.Get(context));

                    // The session is handed on only if IsConnected reports true right after
                    // construction; otherwise nothing is written to Connection.
                    if (myConnection.IsConnected)
                    {
                        //Connection has been made
                        object result = myConnection;

                        // The output is typed Object, so consuming activities such as
                        // DisconnectFromCiscoCallManager must cast it back to CallManagerSession.
                        Connection.Set(context, result);

                        //IF TRACK STEP OUTPUTS TRUE, OUTPUT DATA
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Connection to Cisco Call Manager has been completed successfully", "Done", context);
                        }
                    }
                    else
                    {
                        // Thrown inside the try, so it goes through the same catch and its text
                        // ends up quoted in errMsg.
                        throw new Exception("Could not connect to Cisco Call Manager");
                    }

                }
                catch (Exception ex)
                {
                    /*CATCH-THROW EXCEPTION*/
                    string errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // For example, a failed connection yields: An error has occurred. The error is
                    // "Could not connect to Cisco Call Manager". An inner exception's full
                    // ToString, including its stack trace, is appended on a new line.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMsg = errMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // The error is tracked whatever TrackOutputs says, with an empty first
                    // argument and the message as the second.
                    TrackData("", errMsg, context);

                    // When StopOnError is not Yes the exception is swallowed and the activity
                    // completes normally.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the built message; the caught exception
                        // is not attached as its inner exception.
                        throw new Exception(errMsg);
                    }
                }
            }
        }


    }
    #endregion //_______________________________________________________________________________________________________
}
