/*
 * Workflow activity that lists the names of the host systems in one datacenter. It runs only when
 * Enabled is "Yes". It resolves the connection argument, looks up the datacenter reference from
 * the given name, and collects the host names into the Output collection. If TrackOutputs is
 * "Yes", it also tracks each host name. Any failure, including an empty result, becomes a tracked
 * error message. That message is rethrown only when StopOnError is "Yes".
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List Hosts")]
    [CustomDescription("Lists all the Hosts from the specified Datacenter")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Host")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers.ListHostsDesigner))]
    public sealed class ListHosts : RALVIDORActivityBase
    {
        public ListHosts()
        {
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Datacenter Name")]
        [Description("Enter the Name of the Datacenter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DatacenterName
        {
            get;
            set;
        }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of existing Host names")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output
        {
            get;
            set;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string with YesNo.Yes; any other value makes the activity
            // do nothing and leaves Output unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    VMwareSVC.Connect currentConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference folder = new ManagedObjectReference();
                    Collection<string> out_datastore = new Collection<string>();
                    var searchIndex = currentConnection.sic.SearchIndex;
                    string datacenterName = DatacenterName.Get(context);
                    // A null or empty name is rejected before any lookup; the exception is turned
                    // into a tracked message by the catch block below.
                    if (string.IsNullOrEmpty(datacenterName))
                    {
                        throw new Exception("The specified Datacenter Name is invalid");
                    }

                    // The datacenter name is passed as a path to findManagedObjectReferenceByPath
                    // to get the reference used for the host query.
                    ManagedObjectReference dcmor = VMwareSVC.findManagedObjectReferenceByPath(currentConnection.client, datacenterName);
                    // getAllHostSystems runs once here, but the Select projection is deferred and
                    // runs again each time temp is enumerated by Any and ToList below.
                    IEnumerable<string> temp = VMWareRepo.getAllHostSystems(currentConnection, dcmor).Select(o => o.Name);

                    // An empty host list counts as an error, so Output is never set to an empty
                    // collection; the message is tracked here and again in the catch block.
                    if (!(temp.Any()))
                    {
                        TrackData("", "No Hosts were found", context);
                        throw new Exception("No Hosts were found.");
                    }
                    else
                    {
                        out_datastore = new Collection<string>(temp.ToList());
                    }
                    Output.Set(context, out_datastore);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        for (int i = 0; i < out_datastore.Count; i++)
                        {
                            // Each host is tracked under an indexed label, for example two hosts
                            // give "Host[0]" and "Host[1]".
                            TrackData("Host[" + i.ToString() + "]", out_datastore[i], context);
                        }
                    }
                    // Reached only after Output is set and tracking is done.
                    Classes.Utils.CloseConnection(connection.Get(context), currentConnection);
                }
                catch (Exception ex)
                {
                    // The inner exception is appended through its full ToString, which holds its
                    // type, message and stack trace, not just its message.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", errorMessage, context);
                    // When StopOnError is not "Yes" the exception is swallowed, and the workflow
                    // goes on with Output left unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
