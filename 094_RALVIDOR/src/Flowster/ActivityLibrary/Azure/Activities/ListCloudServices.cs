/*
 * Lists the cloud services under the connected subscription and flattens each one into a
 * collection of four "Key:value" strings. Execute gathers all services through one List call and
 * sets Output after the client is disposed. Then, when TrackOutputs is Yes, it logs every string
 * with its two indexes. Any exception leaves Output unset; the error is logged, and rethrown only
 * when StopOnError is Yes.
 */
using System;
using System.ComponentModel;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Linq;
using System.Web;
using Microsoft.WindowsAzure.Management.Compute;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using System.Collections.ObjectModel;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.Management;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List Cloud Services")]
    [CustomDescription("Lists the cloud services available under the current subscription.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ShowInToolbox(false)]
    [Designer(typeof(ListCloudServicesDesigner))]
    public sealed class ListCloudServices : RALVIDORActivityBase
    {
        public ListCloudServices()
            : base()
        {
        }

        /// <summary>
        /// Cast with as to SubscriptionCloudCredentials, so a value of another type reaches the
        /// client as null.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Each inner collection holds four strings in a fixed order (ServiceName, AbsolutePath,
        /// DateCreated, Status), each prefixed by its key and a colon.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of cloud services and their properties. To use the elements of the collection, use Get Element From Collection activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Built in full before Output is set, so a failure partway through the list
                    // leaves Output unset.
                    Collection<Collection<String>> hostedServices = new Collection<Collection<String>>();
                    using (var client =
                    new ComputeManagementClient(
                        session.Get<object>(context) as SubscriptionCloudCredentials))
                    {
                        foreach (var service in client.HostedServices.List())
                        {
                            // AbsolutePath keeps only the path part of the service URI;
                            // DateCreated and Status use their default ToString text. Example: a
                            // service named svc1 gives "ServiceName:svc1" as its first entry.
                            hostedServices.Add(new Collection<String>() { "ServiceName:" + service.ServiceName, "AbsolutePath:" + service.Uri.AbsolutePath, "DateCreated:" + service.Properties.DateCreated.ToString(), "Status:" + service.Properties.Status.ToString() });
                        }
                    }

                    Output.Set(context, hostedServices);

                    // A subscription with no services gives an empty Output and no tracked lines.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        for (int i = 0; i < hostedServices.Count; i++)
                        {
                            // A separator line marks the start of each service's four entries.
                            TrackData("", "***************************************", context);

                            for (int j = 0; j < hostedServices[i].Count; j++)
                            {
                                // Labels carry the service index, then the field index, so
                                // Service[0][3] is the Status entry of the first service.
                                TrackData("Service[" + i.ToString() + "][" + j.ToString() + "]", hostedServices[i][j].ToString(), context);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    String errMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errMessage = errMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", errMessage, context);

                    // Otherwise the error is only logged and the workflow continues with Output
                    // unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMessage);
                    }
                }
            }
        }
    }
}
