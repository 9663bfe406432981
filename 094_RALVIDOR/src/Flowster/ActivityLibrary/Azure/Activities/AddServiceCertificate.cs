/*
 * Adds a PFX certificate to an Azure cloud service as a workflow activity. At run time Execute
 * builds a ComputeManagementClient from the connection object in session, decrypts the certificate
 * password, reads the certificate file into memory and calls ServiceCertificates.Create for the
 * named service. The request ID goes to Output only when the operation reports Succeeded;
 * otherwise Output gets an empty string, and that value decides which tracking messages are
 * logged. Any exception becomes a tracked message and is rethrown only when StopOnError is Yes.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.ComponentModel;
using System.IO;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.Management.Compute;
using Microsoft.WindowsAzure.Management.Compute.Models;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add Service Certificate")]
    [CustomDescription("Adds a certificate to a cloud service from the specified Azure account")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ShowInToolbox(false)]
    [Designer(typeof(Designers.AddServiceCertificateDesigner))]
    public sealed class AddServiceCertificate : RALVIDORActivityBase
    {
        public AddServiceCertificate() { }
        /// <summary>
        /// Expected to hold SubscriptionCloudCredentials; Execute casts it with as, so an object of
        /// any other type reaches the client constructor as null.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        [Category("Parameters")]
        [DisplayName("Certificate File Path")]
        [Description("Specify the path to the service certificate file")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FilePath { get; set; }

        [Category("Parameters")]
        [DisplayName("Service Name")]
        [Description("The name of the Windows Azure cloud service.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ServiceName { get; set; }

        /// <summary>
        /// A plain property rather than an InArgument, so its value is fixed at design time;
        /// Execute treats it as TripleDES-encrypted text.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("PFX File Password")]
        [Description("The certificate password.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public String Password { get; set; }

        /// <summary>
        /// Decrypted with the same key as Password, so the value sent from outside must already be
        /// encrypted in that form.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encrypted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Left unset when the activity is disabled or an exception is thrown before the status
        /// check.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output RequestID")]
        [Description("Outputs the resulted RequestID,if the service certificate was added successfully, otherwise it will be empty.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than Yes the activity does nothing, including no
            // tracking and no assignment to Output.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The client is disposed at the end of this block, before tracking runs;
                    // tracking reads Output back from the context and does not need the client.
                    using (ComputeManagementClient client = new ComputeManagementClient(session.Get(context)
                        as SubscriptionCloudCredentials))
                    {
                        string pass = "";
                        // Null is the only test, so the binding wins for any non-null value,
                        // including an empty string.
                        if(PasswordBinding.Get(context) == null)
                        {
                            pass = Decrypt.TripleDES(Password, RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes.Globals.lsb));
                        }
                        else
                        {
                            pass = Decrypt.TripleDES(PasswordBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes.Globals.lsb));
                        }
                            // ReadAllBytes loads the whole file at once, and a missing or
                            // unreadable path throws into the catch below. The bytes are always
                            // sent as Pfx together with the decrypted password.
                            ServiceCertificateCreateParameters parameters = new ServiceCertificateCreateParameters
                        {
                            Data = File.ReadAllBytes(FilePath.Get(context)),
                            CertificateFormat = CertificateFormat.Pfx,
                            Password = pass
                        };

                        OperationStatusResponse response = client.ServiceCertificates.Create(ServiceName.Get(context),
                            parameters);

                        // Any status other than Succeeded, such as InProgress or Failed, yields an
                        // empty Output rather than an exception.
                        if (response.Status == OperationStatus.Succeeded)
                        {
                            Output.Set(context, response.RequestId);
                        }
                        else
                        {
                            Output.Set(context, string.Empty);
                        }
                    }
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // An empty or whitespace-only request ID is reported as a failure here,
                        // which matches the empty string set for an unsuccessful status.
                        if (!string.IsNullOrWhiteSpace(Output.Get(context)))
                        {
                            TrackData("", "Certificate added successfully", context);
                            TrackData("Output ID", Output.Get(context), context);
                        }
                        else
                        {
                            TrackData("", "Certificate could not be added", context);
                        }
                    }
                    

                }

                catch (Exception ex)
                {
                    // For an exception whose message is Not found, msg becomes: An error has
                    // occurred. The error is "Not found".
                    string msg = "An error has occurred. The error is \"" + ex.Message + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        // The inner exception is concatenated through its ToString, so this part
                        // includes its type name and stack trace, not only its message.
                        msg = msg + "\nAdditional error info: \"" + ex.InnerException + "\"";
                    }
                    TrackData("", msg, context);
                    // When StopOnError is not Yes the exception is swallowed after tracking and
                    // the workflow continues with Output unset; when it is Yes, a new Exception
                    // carries only msg, not the original exception object.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }

      
    }
}
