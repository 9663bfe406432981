/*
 * Defines a workflow activity that builds an IBMConnection object from a request URL, a username
 * and a password, and publishes it through its object-typed session output so later activities can
 * take it as their connection input. The password comes from the PasswordBinding argument when
 * that yields a non-null value, and otherwise from the Password property set at design time. The
 * three values are copied onto the object's properties. Failures while building the object are
 * reported through TrackData rather than thrown.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Windows.Controls;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.IBMSVC.Designers;
using RALVIDOR.Flowster.ActivityLibrary.IBMSVC.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.IBMSVC.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png"),
     DisplayName("Connect To IBMSVC server"),
     CustomDescriptionAttribute("Connects to the specified IBMSVC account and outputs a IBMSVC client connection"),
     ActivityTreePathAttribute("Flowster Solutions/Storage/IBMSVC"),
     ShowInToolboxAttribute(true),
     Designer(typeof(ConnectionDesigner))]
    public sealed class IBMSVCConnection : RALVIDORActivityBase
    {
        #region Public Properties

        /// <summary>
        /// URL for IBMSVC Connection
        /// </summary>
        [Category("Parameters"),
         DisplayName("Request URL"),
         Description("Enter the IBMSVC RequestUrl. e.g. www.example.com"),
         DefaultValue(""),
         RequiredArgument(),
         Browsable(true),
         ShowDropDownAttribute(true),
         Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RequestURL { get; set; }

        /// <summary>
        /// Username for IBMSVCConnection
        /// </summary>
        [Category("Parameters"),
         DisplayName("Username"),
         Description("Enter the IBMSVC Username. e.g. DemoDomain\\demouser"),
         DefaultValue(""),
         RequiredArgument(),
         Browsable(true),
         ShowDropDownAttribute(true),
         Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> IBMSVCUsername { get; set; }

        /// <summary>
        /// IBMSVC Password
        /// </summary>
        [Description("Enter the password for the Galdalor username provided"),
         Category("Parameters"),
         Browsable(true),
         DisplayName("Password"),
         Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// IBMSVC Password Variable
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the IBMSVC. (This parameter is used only when the user wants to send an encrypted password from outside the task, for example Flowster Studio Portal)"),
         Category("Parameters"),
         Browsable(true),
         DisplayName("Password Binding"),
         ShowDropDownAttribute(true),
         Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// IBMSVC Connection object 
        /// </summary>
        [Category("Read-Only Output"),
         DisplayName("Connection"),
         Description("Outputs a IBMSVC connection. The Ouput of this activity should be used as Input for all Connection parameters used for all activities placed under IBMSVC category."),
         ShowDropDownAttribute(true),
         Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> session { get; set; }



        #endregion

        /// <summary>
        /// Executed when Enable is true. Actual business logic should be put here.
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the enum name, so only the exact value "Yes" runs
            // the body. Any other value, null included, leaves session unset and tracks nothing.
            if (Enabled == (YesNoEditor.YesNo.Yes).ToString())
            {
                string IBMSVCPassword = "";
                try
                {
                    // The inner handler catches every exception raised while building the
                    // connection and reports its message without rethrowing, so the activity
                    // completes with session unset. The outer handler and StopOnError only see
                    // exceptions thrown by that reporting call itself.
                    try
                    {
                        var tempUrl = RequestURL.Get(context);
                        // The bound value wins whenever it is not null, so an empty string from
                        // the binding is still used as the password. Only a null binding result
                        // falls back to the design-time Password property.
                        if (PasswordBinding.Get(context) == null)
                        {
                            IBMSVCPassword = Password;
                        }
                        else
                        {
                            IBMSVCPassword = PasswordBinding.Get(context);
                        }
                        var IBMSVCConnect = new IBMConnection();
                        // Whichever source was chosen is stored as it is in EncryptedPassword;
                        // this method does no encryption or decryption itself.
                        IBMSVCConnect.EncryptedPassword = IBMSVCPassword;
                        IBMSVCConnect.RequestUrl = RequestURL.Get(context);
                        IBMSVCConnect.Username = IBMSVCUsername.Get(context);
                        
                        // The output is typed as object, so consumers such as UpdateVolume cast it
                        // back to IBMConnection before use.
                        session.Set(context, IBMSVCConnect);

                        // Success is tracked only when TrackOutputs is exactly "Yes", whereas the
                        // failure in the catch below is tracked regardless of that setting.
                        if (TrackOutputs == (YesNoEditor.YesNo.Yes).ToString())
                        {
                            TrackData("Connection to the specified IBMSVC account has been completed successfully", "done", context);
                        }
                    }
                    catch (Exception ex)
                    {
                        TrackData(ex.Message, "Connection could not be established", context);
                    }
                }
                catch (Exception ex)
                {
                    // Example: an exception with message "timeout" and no inner exception yields
                    // the text An error has occurred. The error is "timeout".
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception is appended through ToString, which includes its type
                    // and stack trace as well as its message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg = msg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", msg, context);
                    // Rethrowing a plain Exception with the formatted text faults the workflow;
                    // otherwise the error is only tracked and execution continues.
                    if (StopOnError == (YesNoEditor.YesNo.Yes).ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }
    }
}
