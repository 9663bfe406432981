/*
 * Logs in to the Solrovio SOAP service and gives later activities a connection string. The
 * password comes from PasswordBinding when it evaluates to non-null, and from the Password
 * property otherwise; either one is decrypted with TripleDES before use. The login id read from
 * the reply is joined to the service URL as URL;loginId and set as Output. AddNewServer splits
 * that value back apart, and SolrovioDisconnect takes it as its input. Errors are tracked and
 * rethrown only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Solrovio.Activities
{
    using System;
    using System.Linq;
    using System.Activities;
    using System.ComponentModel;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

    using RALVIDOR.Helpers.Cryptography;
    using LanviZa.SolrovioNamespace;
    using System.ServiceModel;
    using Globals = RALVIDOR.Flowster.ActivityLibrary.Solrovio.Classes.Globals;

    [ShowInToolbox(true)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Solrovio.Designers.ConnectDesigner))]
    [ActivityTreePath("Flowster Solutions/Deployment/Solrovio")]
    [CustomDescription("Connects to Solrovio")]
    [DisplayName("Connect To Solrovio")]
    public sealed class ConnectToSolrovio : RALVIDORActivityBase
    {
        [DisplayName("Username")]
        [Browsable(true)]
        [DefaultValue("")]
        [Description("Enter the username e.g. Domain\\Demouser")]
        [RequiredArgument]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<System.String> Username { get; set; }

        /// <summary>
        /// A plain property rather than an argument, so it is fixed in the designer; Execute runs
        /// it through Decrypt.TripleDES, so it has to hold the encrypted form.
        /// </summary>
        [DisplayName("Password")]
        [Description("Enter the password for the Solrovio username")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public System.String Password { get; set; }


        /// <summary>
        /// Used instead of Password whenever it evaluates to non-null, even to an empty string, and
        /// it is decrypted with the same key.
        /// </summary>
        [DisplayName("Password Binding")]
        [Description("Bind to a variable containing the encrypted password for the Solrovio. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<System.String> PasswordBinding { get; set; }

        /// <summary>
        /// Not marked RequiredArgument; the value goes straight into EndpointAddress, so a null or
        /// malformed URL fails there and is handled by the catch.
        /// </summary>
        [DisplayName("URL Service Request")]
        [Description("Enter the Solrovio URL. E.g. http://servername:10081/httpmoc/httpmoc.asmx")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<System.String> SolrovioURL { get; set; }

        /// <summary>
        /// Typed as object, but when set it holds the string URL;loginId that AddNewServer parses.
        /// </summary>
        [DisplayName("Output")]
        [Description("Output of Solrovio connection")]
        [Category("Read-Only Output")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<System.Object> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            try
            {
                if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
                {
                    string password = "";
                    if (PasswordBinding.Get(context) == null)
                    {
                        // Both branches use the same key from Globals, and only the source of the
                        // ciphertext differs.
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    System.ServiceModel.EndpointAddress ep = new System.ServiceModel.EndpointAddress(SolrovioURL.Get(context));
                    // A fresh client with a default BasicHttpBinding is opened for this login only
                    // and closed after Output is set.
                    LanviZa.SolrovioNamespace.SolrovioHttpMocSoapClient serviceRequest = new LanviZa.SolrovioNamespace.SolrovioHttpMocSoapClient(new System.ServiceModel.BasicHttpBinding(), ep);
                    serviceRequest.Open();

                    System.Xml.XmlNode xn = serviceRequest.Login(Username.Get(context), password);
                    string loginId = "";
                    try
                    {
                        // A reply without a loginid attribute throws here, and the empty catch
                        // leaves loginId as "", which also skips the LoginId tracking.
                        loginId = xn.Attributes["loginid"].Value;
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("LoginId", loginId, context);
                        }
                    }
                    catch
                    {

                    }

                    string content = xn.OuterXml;

                    Output.Set(context, SolrovioURL.Get(context) + ";" + loginId);
                    serviceRequest.Close();
                }
            }
            catch (Exception ex)
            {
                // The error is tracked twice: first the bare message with an "Error: " prefix,
                // then the longer text that includes the inner exception.
                TrackData("", "Error: " + ex.Message, context);
                string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    error = error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }
                TrackData("", error, context);

                // Otherwise the workflow continues with Output left unset.
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(error);

                }
            }
        }
    }
}
