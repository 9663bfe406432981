/*
 * Deletes one certificate from a named Azure cloud service. The certificate is read from a
 * password-protected file. The password comes either from the design-time Password property or
 * from the PasswordBinding argument and is decrypted with TripleDES before use. The certificate's
 * thumbprint and the service name then form the delete request. The request ID of a succeeded
 * operation is written to Output; otherwise Output gets an empty string. It runs only when Enabled
 * is Yes and turns failures into tracked messages, rethrowing only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;
using System.Text;

using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.Management.Compute;
using Microsoft.WindowsAzure.Management.Compute.Models;

using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [Designer(typeof(DeleteServiceCertificateDesigner))]
    [CustomDescription("Deletes a certificate from a cloud service on the specified Azure account")]
    [DisplayName("Delete Service Certificate")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [ShowInToolbox(false)]
    public sealed class DeleteServiceCertificate : RALVIDORActivityBase
    {
        public DeleteServiceCertificate()
        {

        }

        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Category("Parameters")]
        public InArgument<object> session { get; set; }

        [DisplayName("Certificate File Path")]
        [Description("The path to the management certificate file.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Category("Parameters")]
        public InArgument<string> FilePath { get; set; }

        [DisplayName("Service Name")]
        [Description("The name of the Windows Azure cloud service.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Category("Parameters")]
        public InArgument<string> ServiceName { get; set; }

        /// <summary>
        /// Holds the password in encrypted form; Execute decrypts it and uses it only when
        /// PasswordBinding evaluates to null.
        /// </summary>
        [DisplayName("PFX File Password")]
        [Description("The certificate password")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        [Category("Parameters")]
        public string Password { get; set; }

        /// <summary>
        /// When bound to a non-null value it replaces Password entirely, and the bound value must
        /// also be TripleDES-encrypted with the same key.
        /// </summary>
        [DisplayName("Password Binding")]
        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encrypted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Set only after the delete call returns; if an exception is thrown earlier, this activity
        /// leaves Output unset.
        /// </summary>
        [DisplayName("Output RequestID")]
        [Description("Outputs the resulted RequestID,if the service certificate was deleted successfully, otherwise it will be empty.")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == ((YesNoEditor.YesNo.Yes).ToString()))
            {
                try
                {
                    SubscriptionCloudCredentials cloudAccount = session.Get(context) as SubscriptionCloudCredentials;

                    using (ComputeManagementClient computeManagementClient = new ComputeManagementClient(cloudAccount))
                    {
                        string decryptedPassword = "";
                        // Only null selects the Password property; an empty bound string still
                        // goes through decryption as the password.
                        if (PasswordBinding.Get(context) == null)
                        {
                            // Both branches use the same key taken from Globals, so a value
                            // encrypted with any other key cannot be decrypted here.
                            decryptedPassword = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                        }
                        else
                        {   
                            decryptedPassword = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                        }

                        // The password overload lets the file be a PFX; its thumbprint is a SHA-1
                        // hash, which is why the request names sha1 as the thumbprint algorithm.
                        X509Certificate2 certificate = new X509Certificate2(FilePath.Get(context), decryptedPassword);
                        ServiceCertificateDeleteParameters parameters = new ServiceCertificateDeleteParameters
                        {
                            ServiceName = ServiceName.Get(context),
                            Thumbprint = certificate.Thumbprint,
                            ThumbprintAlgorithm = "sha1"
                        };

                        OperationStatusResponse result = computeManagementClient.ServiceCertificates.Delete(parameters);
                        // Any status other than Succeeded is reported as an empty Output rather
                        // than as an exception.
                        if (result.Status == Microsoft.WindowsAzure.OperationStatus.Succeeded)
                        {
                            Output.Set(context, result.RequestId);
                        }
                        else
                        {
                            Output.Set(context, string.Empty);
                        }
                    }


                    // Because a status other than Succeeded leaves Output empty, nothing is
                    // tracked in that case; only a succeeded delete with a non-blank request ID is
                    // tracked.
                    if (TrackOutputs == ((YesNoEditor.YesNo.Yes).ToString()) && !string.IsNullOrWhiteSpace(Output.Get(context)))
                    {
                        TrackData("Certificate deleted successfully", "done", context);
                        TrackData("Output ID", Output.Get(context), context);
                    }

                }
                catch (Exception ex)
                {
                    // The message includes the inner exception's full ToString, which carries its
                    // type and stack trace, not only its message.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", message, context);
                    if (StopOnError == (YesNoEditor.YesNo.Yes).ToString()) { throw new Exception(message); }
                }
            }
        }
    }
}
