/*
 * Adds a management certificate from a certificate file to an Azure subscription, as a workflow
 * activity that does nothing unless Enabled is Yes. Execute loads the certificate at FilePath and
 * builds creation parameters from the file's raw bytes and the certificate's thumbprint and public
 * key. It sends them through a ManagementClient built from the session argument. Output is set
 * inside the CloudException handler: true when the error response reports Created, otherwise false
 * and the error is rethrown. Any exception becomes a tracked message and, when StopOnError is Yes,
 * a new Exception.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using Microsoft.WindowsAzure;
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Management Certificate")]
    [CustomDescription("Adds a certificate to the list of management certificates on the Azure account")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ShowInToolbox(false)]
    [Designer(typeof(AddManagementCertificateDesigner))]
    public sealed class AddManagementCertificate: RALVIDORActivityBase
    {
        public AddManagementCertificate()
        {
            
        }


        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        [Category("Parameters")]
        [DisplayName("Certificate File Path")]
        [Description("The path to the management certificate file. The certificate type should be '.cer'")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<String> FilePath { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs True if the execution was successful, otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> Output { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The `as` cast yields null rather than throwing when the session object is
                    // not a SubscriptionCloudCredentials, so a wrong connection value is not
                    // caught at this point.
                    using (var client = new Microsoft.WindowsAzure.Management.ManagementClient(this.session.Get(context) as SubscriptionCloudCredentials))
                    {
                        // The file is opened twice: once here to parse the certificate for its
                        // thumbprint and public key, and again below for the raw bytes sent as
                        // Data. A missing or unparsable file throws before any request is made.
                        System.Security.Cryptography.X509Certificates.X509Certificate2 cert = new System.Security.Cryptography.X509Certificates.X509Certificate2(this.FilePath.Get(context));
                        var param = new Microsoft.WindowsAzure.Management.Models.ManagementCertificateCreateParameters()
                        {
                            Data = System.IO.File.ReadAllBytes(this.FilePath.Get(context)),
                            Thumbprint = cert.Thumbprint,
                            PublicKey = cert.GetPublicKey()
                        };
                        try
                        {
                            client.ManagementCertificates.Create(param);
                        }
                        catch (CloudException ex)
                        {
                            // A CloudException whose response carries Created is treated as
                            // success. Any other status, such as Conflict for an existing
                            // certificate, records false and propagates.
                            if (ex.Response.StatusCode == System.Net.HttpStatusCode.Created)
                                Output.Set(context, true);
                            else
                            {
                                Output.Set(context, false);
                                // The rethrow lands in the outer handler below, which tracks the
                                // message and may stop the workflow.
                                throw ex;
                            }
                        }
                    }

                    // Output is read back from the context so that the tracked message matches the
                    // value that was stored.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (Output.Get(context))
                            TrackData("", "Certificate added successfully", context);
                        else
                            TrackData("", "Certificate could not be added", context);
                    }
                }
                catch (Exception ex)
                {
                    string exceptionMesage = $"An error has occurred. The error is \"{ex.Message}\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exceptionMesage += "\nAdditional error info: \"" + ex.InnerException + "\"";
                    }
                    TrackData("", exceptionMesage, context);

                    // The new Exception carries only the composed message text, not the original
                    // exception type or its stack.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(exceptionMesage);
                }
            }
        }
    }
}
