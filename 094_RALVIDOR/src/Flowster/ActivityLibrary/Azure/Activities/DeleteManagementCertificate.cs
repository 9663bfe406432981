/*
 * Removes one management certificate from the Azure subscription. The certificate is loaded from a
 * local file only to read its thumbprint, and the management API deletes by that thumbprint.
 * Execute runs only when the base class's Enabled flag is Yes. It takes the credentials produced
 * by an earlier connect activity from the Connection argument and reports success or failure
 * through TrackData. Failures are caught and logged, and are rethrown only when StopOnError is
 * Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;

using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.Management;
using Microsoft.WindowsAzure.Management.Models;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [Designer(typeof(DeleteManagementCertificateDesigner))]
    [CustomDescription("Deletes a certificate from the list of management certificates on the Azure account")]
    [DisplayName("Delete Management Certificate")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [ShowInToolbox(false)]
    public sealed class DeleteManagementCertificate : RALVIDORActivityBase
    {
        public DeleteManagementCertificate()
        {

        }

        /// <summary>
        /// Typed as object so any upstream value can be bound; Execute casts it with as, so a value
        /// that is not SubscriptionCloudCredentials becomes null instead of throwing.
        /// </summary>
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Category("Parameters")]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Read with the X509Certificate2 constructor that takes no password, so the file must load
        /// without one, as a .cer file does.
        /// </summary>
        [DisplayName("Certificate File Path")]
        [Description("The path to the management certificate file. The certificate type should be '.cer'")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Category("Parameters")]
        public InArgument<string> FilePath { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == ((YesNoEditor.YesNo.Yes).ToString()))
            {
                try
                {
                    SubscriptionCloudCredentials cloudAccount = session.Get(context) as SubscriptionCloudCredentials;

                    using (ManagementClient mgmtClient = new ManagementClient(cloudAccount))
                    {
                        X509Certificate2 certificate = new X509Certificate2(FilePath.Get(context));
                        // The thumbprint is the hex SHA-1 hash of the certificate, so only the
                        // certificate itself matters; any file holding the same certificate
                        // deletes the same entry.
                        mgmtClient.ManagementCertificates.Delete(certificate.Thumbprint);
                    }

                    if (TrackOutputs == ((YesNoEditor.YesNo.Yes).ToString()))
                    {
                        TrackData("", "Certificate deleted successfully", context);
                    }

                }
                catch (Exception ex)
                {
                    // Example: a failure with message Not found and no inner exception gives An
                    // error has occurred. The error is "Not found"; an inner exception adds a new
                    // line with its full ToString text.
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
