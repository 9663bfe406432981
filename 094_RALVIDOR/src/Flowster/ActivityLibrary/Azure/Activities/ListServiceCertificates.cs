/*
 * Lists the certificates attached to one Azure cloud service, named by the ServiceName argument,
 * using a compute management client built from the connection credentials. Each certificate
 * becomes an inner collection of two labelled strings, its certificate URI and its thumbprint, and
 * the outer collection is written to Output. When TrackOutputs is Yes, the result is also logged
 * entry by entry. Errors are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Security.Cryptography.X509Certificates;
using Microsoft.WindowsAzure;
using System.Collections.ObjectModel;
using Microsoft.WindowsAzure.Management.Compute;
using Microsoft.WindowsAzure.Management;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [Designer(typeof(ListServiceCertificatesDesigner))]
    [CustomDescription("Lists all of the service certificates associated with the specified cloud service")]
    [DisplayName("List Service Certificates")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(false)]
    public sealed class ListServiceCertificates : RALVIDORActivityBase
    {
        public ListServiceCertificates()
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

        /// <summary>
        /// Passed to the list call with no check here; what the client does with an unknown name
        /// decides the outcome.
        /// </summary>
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
        /// Index 0 of each inner collection is AbsoluteUri:&lt;uri&gt; and index 1 is
        /// Thumbprint:&lt;hex&gt;; a service without certificates gives an empty outer collection.
        /// </summary>
        [DisplayName("Output")]
        [Description("Outputs a collection of certificates and their properties. To use the elements of the collection, use Get Element From Collection activity")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == ((YesNoEditor.YesNo.Yes).ToString()))
            {
                try
                {
                    // The as cast turns a Connection value of any other type into null instead of
                    // throwing.
                    var cloudAccount = session.Get(context) as SubscriptionCloudCredentials;

                    Collection<Collection<string>> collection = new Collection<Collection<string>>();
                    // The client lives only for this call; the results are copied into plain
                    // strings before it is disposed.
                    using (ComputeManagementClient computeManagementClient = new ComputeManagementClient(cloudAccount))
                    {
                        var listResult = computeManagementClient.ServiceCertificates.List(ServiceName.Get(context));
                        foreach (var currentItem in listResult)
                        {
                            // AbsoluteUri is the full escaped form of the certificate URI; keep
                            // both prefixes in step with any code that parses these strings.
                            collection.Add(new Collection<string>() { "AbsoluteUri:" + currentItem.CertificateUri.AbsoluteUri, "Thumbprint:" + currentItem.Thumbprint });
                        }
                    }

                    Output.Set(context, collection);

                    if (TrackOutputs == ((YesNoEditor.YesNo.Yes).ToString()))
                    {
                        // Example: one certificate logs a separator line, then Certificate[0][0]
                        // with the URI entry and Certificate[0][1] with the thumbprint entry.
                        for (int i = 0; i < collection.Count; i++)
                        {
                            TrackData("", "***************************************", context);
                            for (int j = 0; j < collection[i].Count; j++)
                            {
                                TrackData("Certificate[" + i + "][" + j + "]", collection[i][j].ToString(), context);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The same text is tracked and, when StopOnError is Yes, becomes the message
                    // of the rethrown exception, so both show identical details.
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
