/*
 * Reads every management certificate registered on the Azure subscription and returns them as a
 * collection of string collections, one inner collection per certificate. Each inner collection
 * holds two labelled entries, creation time then thumbprint, so callers pick fields by index. The
 * client is disposed before the result is written to Output. When TrackOutputs is Yes, the result
 * is also written row by row through TrackData. Errors are caught, tracked, and rethrown only when
 * StopOnError is Yes.
 */
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.Management;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Collections.ObjectModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [Designer(typeof(ListManagementCertificatesDesigner))]
    [CustomDescription("Lists all the management certificates from the Azure account")]
    [DisplayName("List Management Certificates")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(false)]
    public sealed class ListManagementCertificates : RALVIDORActivityBase
    {
        public ListManagementCertificates()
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
        /// Index 0 of each inner collection is Created:&lt;time&gt; and index 1 is
        /// Thumbprint:&lt;hex&gt;; an account with no certificates yields an empty outer
        /// collection, not null.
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
                    SubscriptionCloudCredentials cloudAccount = session.Get(context) as SubscriptionCloudCredentials;
                    // Built outside the using block so it survives the client's disposal and can
                    // be assigned to Output afterwards.
                    Collection<Collection<string>> collection = new Collection<Collection<string>>();
                    using (ManagementClient mgmtClient = new ManagementClient(cloudAccount))
                    {
                        var response = mgmtClient.ManagementCertificates.List();
                        foreach (var currentItem in response)
                        {
                            // The label prefixes stay in the values, so a consumer must strip
                            // Created: or Thumbprint: to get the raw value; Created is formatted
                            // by its own ToString.
                            collection.Add(new Collection<string>() { "Created:" + currentItem.Created.ToString(), "Thumbprint:" + currentItem.Thumbprint });
                        }
                    }
                    // Set before tracking, so a tracking failure is caught after Output already
                    // holds the list.
                    Output.Set(context, collection);
                    if (TrackOutputs == ((YesNoEditor.YesNo.Yes).ToString()))
                    {
                        // Example: with two certificates the log holds a separator,
                        // Certificate[0][0] and Certificate[0][1], then another separator,
                        // Certificate[1][0] and Certificate[1][1].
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
