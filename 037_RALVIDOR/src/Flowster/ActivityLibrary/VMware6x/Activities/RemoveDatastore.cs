/*
 * Removes one datastore from a given host through that host's datastore system. Execute builds a
 * Datastore reference from the ID and checks that the host ID is among the datastore's host
 * mounts. It then follows the host's ConfigManager.DatastoreSystem to a HostDatastoreSystem and
 * calls RemoveDatastore. Output is true when removal returns and false on any caught failure.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Remove Datastore")]
    [CustomDescriptionAttribute("Removes a Datastore from a host")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/Datastore")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(RemoveDatastoreDesigner))]


    public sealed class RemoveDatastore : RALVIDORActivityBase
    {
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]        
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        public InArgument<object> connection { get; set; }


        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Datastore ID")]
        [Description("Specify the ID of the Datastore")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<string> DatastoreId { get; set; }

        /// <summary>
        /// Must equal the Value of one of the datastore's host mount keys, or removal is refused.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Host ID")]
        [Description("Specify the ID of the host for the Datastore")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        public InArgument<string> HostId { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the status of the deletion operation. 'True' if succeeded, otherwise 'False'")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {                    
                    Classes.VMwareSVC.Connect vmclient;
                    vmclient = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    // The check tests only for blank or whitespace IDs; any non-blank string goes
                    // on to the server as the Datastore value.
                    if (string.IsNullOrWhiteSpace(DatastoreId.Get(context)))
                    {
                        throw new Exception("The specified Datastore Name is invalid");
                    }


                    ManagedObjectReference datastoreMOR = null;
                    // The inner catch wraps any failure here, from lookup, the mount check or
                    // removal, in a "could not be deleted" exception that keeps only the message.
                    // The outer catch therefore gets no inner exception from it and tracks a
                    // second line.
                    try
                    {
                        datastoreMOR = new ManagedObjectReference()
                        {
                            Type = "Datastore",
                            Value = DatastoreId.Get(context)
                        };


                        Datastore datastore = (Datastore)vmclient.client.GetView(datastoreMOR, null);
                        // Compares each mount's host reference Value with HostId using exact,
                        // case-sensitive string Equals; "host-12" matches a key whose Value is
                        // "host-12", but "Host-12" does not, and no match yields null.
                        ManagedObjectReference hostMount = datastore.Host.Where(x => x.Key.Value.Equals(HostId.Get(context))).Select(y => y.Key).FirstOrDefault();

                        if (hostMount == null)
                        {
                            throw new Exception("The specified Host is not linked to the Datastore");
                        }

                        // Two views are fetched: the host, to read its DatastoreSystem reference,
                        // and then that reference, to get the object whose RemoveDatastore sends
                        // the request.
                        HostDatastoreSystem hostDatastoreSystem = (HostDatastoreSystem)vmclient.client.GetView((((HostSystem)vmclient.client.GetView(hostMount, null)).ConfigManager.DatastoreSystem), null);
                        hostDatastoreSystem.RemoveDatastore(datastoreMOR);
                    }
                    catch (Exception ex)
                    {
                        TrackData("", "The specified Datastore could not be deleted.", context);
                        throw new Exception("The specified Datastore could not be deleted. " + System.Environment.NewLine + ex.Message);
                    }

                    // Reached only when the inner block finished without throwing.
                    Output.Set(context, true);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Unlike the other tracked messages, this one is tracked under the key
                        // "Output".
                        TrackData("Output", "The Datastore has been deleted", context);
                    }

                   
                    // When connecting using the pipeline there is no need to close the connection so we return to facilitate persistance.
                    // To close a persistance connection please use the Close Connection Activity

                    Classes.Utils.CloseConnection(connection.Get(context), vmclient);
                }


                catch (Exception ex)
                {
                    // Output is written as false before the error text is built, so it holds false
                    // even when the exception is rethrown below.
                    Output.Set(context, false);
                    string errorText = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorText += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";


                    TrackData("", errorText, context);

                    // With StopOnError set to Yes the workflow faults with the combined text;
                    // otherwise the activity ends normally, and Output is false.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorText);
                    }
                }
            }

           

        }
    }
}
