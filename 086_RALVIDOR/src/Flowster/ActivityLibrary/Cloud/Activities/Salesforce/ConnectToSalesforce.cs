/*
 * Builds the connection value that the other Salesforce activities take as input. Execute decrypts
 * the password, using PasswordBinding when it is bound and the Password property otherwise, and
 * appends the security token. If Persistable is set to anything other than False, it outputs a
 * PersistanceConnection that holds the username and the password plus token, and no login happens.
 * Otherwise it logs in over SOAP and outputs the authenticated SforceService. A failed login is
 * not thrown: session is set to null and the error is only tracked, while other errors go to the
 * outer catch.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.SalesForce.Classes;
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.ComponentModel;
using System.Web.Services.Protocols;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Activities.Salesforce
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect To Salesforce")]
    [CustomDescriptionAttribute("Connects to the specified Salesforce account and outputs a Salesforce client connection")]
    [ActivityTreePath("Flowster Solutions/Cloud/Services/Salesforce")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Cloud.Designers.Salesforce.ConnectToSalesforceDesigner))]
    public sealed class ConnectToSalesforce : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        public ConnectToSalesforce()
            : base()
        {
            // New instances default to False, so the activity logs in directly unless the designer
            // changes it.
            this.Persistable = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        /// <summary>
        /// Stored as text and compared with the string form of TrueFalse.False; an empty or
        /// whitespace value also selects a direct login.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Persistance")]
        [Description("Enable this parameter in order to serialize activities for persistance")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String Persistable { get; set; }

        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the username")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> username { get; set; }

        /// <summary>
        /// A plain String rather than an argument, so its value is fixed in the workflow definition
        /// and is expected in encrypted form, since it is always passed through Decrypt.TripleDES.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Password")]
        [Description("Enter the Password")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public String Password { get; set; }

        /// <summary>
        /// Takes precedence over Password whenever it evaluates to non-null, and it is decrypted
        /// with the same key.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Password Binding")]
        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> PasswordBinding { get; set; }

        /// <summary>
        /// Appended directly after the decrypted password to form the login secret.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("SecurityToken")]
        [Description("Enter the SecurityToken. This code is provided by Salesforce.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> token { get; set; }

        /// <summary>
        /// Receives either a PersistanceConnection, a logged-in SforceService, or null after a
        /// failed login.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs a Salesforce connection. The Ouput of this activity should be used as Input for all Connection parameters used for all activities placed under Salesforce category.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Object> session { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Used only to pick the tracking message below.
                    Boolean IsLogined = false;
                    String errorMsg = String.Empty;

                    String selectPassword = String.Empty;

                    // Only null falls back to Password; a bound but empty string is still
                    // decrypted and used.
                    if (PasswordBinding.Get(context) == null)
                    {
                        selectPassword = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else //There is an input from outside this task and so must decrypt with the decrypt from outside.(Security levels insurance)
                    {
                        selectPassword = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }


                    // A password of "abc" and a token of "XYZ" give "abcXYZ"; a null token adds
                    // nothing, so the result is just "abc".
                    String passPlusToken = String.Format("{0}{1}", selectPassword, token.Get(context));

                    // This branch stores the credentials instead of a live binding, which delays
                    // the login until a consuming activity resolves the connection.
                    if (!String.IsNullOrWhiteSpace(Persistable) && Persistable != RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                    {
                        PersistanceConnection outObj = new PersistanceConnection();
                        outObj.username = username.Get(context);
                        outObj.passwordPlusSecurityToken = passPlusToken;

                        session.Set(context, outObj);

                        if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                            this.TrackData("Output", "Connection persisted", context);
                    }
                    else
                    {

                        //Create a new connection to salesforce
                        RALVIDOR.Flowster.ActivityLibrary.Cloud.SalesForce.SForceService.SforceService tmpBinding = new RALVIDOR.Flowster.ActivityLibrary.Cloud.SalesForce.SForceService.SforceService();
                        // Declared outside the try so the login result stays null if login throws.
                        RALVIDOR.Flowster.ActivityLibrary.Cloud.SalesForce.SForceService.LoginResult lr = null;

                        // The steps that follow must run in order: the binding is first pointed at
                        // lr.serverUrl and then given the session id, so later calls go to the
                        // server returned by login with that session.
                        try
                        {
                            //login
                            lr = tmpBinding.login(username.Get(context), passPlusToken);

                            //set the server url
                            tmpBinding.Url = lr.serverUrl;

                            // Without this header, calls made later on this binding would not
                            // carry the session id from the login.
                            tmpBinding.SessionHeaderValue = new RALVIDOR.Flowster.ActivityLibrary.Cloud.SalesForce.SForceService.SessionHeader();
                            tmpBinding.SessionHeaderValue.sessionId = lr.sessionId;

                            RALVIDOR.Flowster.ActivityLibrary.Cloud.SalesForce.SForceService.GetUserInfoResult userInfo = lr.userInfo;

                            // Reached only when login and the binding setup all completed without
                            // an exception.
                            IsLogined = true;
                        }
                        catch (SoapException soap_e)
                        {
                            // Clearing the binding makes the session output null, which signals
                            // the failed login to consumers.
                            tmpBinding = null;
                            errorMsg = soap_e.Message;
                        }
                        catch (Exception ex)
                        {
                            tmpBinding = null;
                            errorMsg = ex.Message;
                        }

                        // Set whether or not login succeeded, so downstream activities get either
                        // a usable binding or null.
                        Object sessionObj = tmpBinding;
                        session.Set(context, sessionObj);

                        //Track data
                        if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {
                            // On failure, errorMsg holds the SOAP or general exception message
                            // caught above.
                            if (IsLogined == true)
                                this.TrackData("Connection to the specified Salesforce account has been completed successfully", "done", context);
                            else
                                this.TrackData("Connection to the specified Salesforce account failed ", errorMsg, context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Covers failures outside the login, such as decryption or reading arguments,
                    // and uses the same message format as the other activities.
                    String errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errMsg = errMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    this.TrackData("", errMsg, context);
                    // Only with StopOnError set to Yes does the error stop the workflow; otherwise
                    // session may stay unset.
                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(errMsg); }
                }
            }
        }
    }
}
