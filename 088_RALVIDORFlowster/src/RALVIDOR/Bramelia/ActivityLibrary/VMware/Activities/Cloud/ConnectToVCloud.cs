/*
 * Builds a VCloudConnection from the host URL, certificate location, user and password, and hands
 * it to later activities through the session output. Execute runs only when Enabled equals "Yes".
 * It takes the password from PasswordBinding when that yields a value, or from Password otherwise,
 * and decrypts it with Decrypt.TripleDES using a key string from Globals. An error while building
 * the connection is tracked as "failed" and does not stop the workflow; the outer handler can
 * rethrow only when StopOnError is "Yes".
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities.Cloud
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect To VCloud")]
    [CustomDescription("Connects to the specified vcloud account and outputs a vcloud client connection")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Cloud")]
    [ShowInToolbox(false)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.VMware.Designers.VMwareConnectDesigner))]
    public sealed class ConnectToVCloud : RALVIDORActivityBase
    {
        [Category("Parameters")]
        [DisplayName("VCloud URL Host")]
        [Description("Enter the VCloud URL")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> URLHost { get; set; }


        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("CertificateLocation")]
        [Description("Enter the location for certificate")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CertificateLocation { get; set; }

        [Category("Parameters")]
        [DisplayName("VCloud User")]
        [Description("Enter the VCloud User")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> User { get; set; }

        /// <summary>
        /// A plain property, not an argument, so its value is fixed at design time. It is used only
        /// when PasswordBinding evaluates to null, and it goes through the same decryption as the
        /// bound value.
        /// </summary>
        [Description("Enter the password for the VCloud username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Takes precedence over Password whenever it yields a non-null string. An empty string
        /// still wins, because only null is checked.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the VCloud. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }
        

        /// <summary>
        /// Holds the VCloudConnection typed as object, so consumers such as VMWareDisconnect cast
        /// it back.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs a VCloud connection. The Ouput of this activity should be used as Input for all Connection parameters used for all activities placed under VCloud category.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> session { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the resulting operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    try
                    {  // try and open a connection
                        string tmpSecur = "";
                        string tmpusername = User.Get(context);
                        
                        // Falls back to the design-time Password only when the bound value is
                        // null.
                        if (PasswordBinding.Get(context) == null)
                        {
                            tmpSecur = this.Password;
                        }
                        else
                        {
                            tmpSecur = this.PasswordBinding.Get(context);
                        }


                        // Decryption runs inside the initializer, so if it throws, session is
                        // never set and control goes straight to the catch below.
                        this.session.Set(context, new VCloudConnection
                        {
                            CertLocation = this.CertificateLocation.Get(context),
                            HostUrl = this.URLHost.Get(context),
                            Password = Decrypt.TripleDES(tmpSecur, Globals.GetString(Globals.lsb)),
                            Username = tmpusername
                        });
                        this.Output.Set(context, "true");
                    }
                    catch (Exception ex)
                    {
                        // Tracks the message under "failed" and swallows the exception, so Output
                        // stays unset and the workflow continues.
                        this.TrackData(ex.Message, "failed", context);
                    }

                    // Reached whether the inner block succeeded or failed; the message is tracked
                    // only when TrackOutputs is "Yes".
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Connection to the specified Office365 account has been completed successfully", "done", context);
                    }
                }
                catch (System.Exception ex)
                {
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // Exception.ToString on the inner exception includes its type and stack trace,
                    // so the appended text can span several lines.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", errorMessage, context);

                    // Rethrows a new plain Exception carrying only the formatted text. When
                    // StopOnError is not "Yes", the error is tracked and the activity completes
                    // normally.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(errorMessage);
                    }
                }
            }
        }
    }
}
