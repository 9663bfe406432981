/*
 * Collects the names of the hosts in one vCenter datacenter and returns them to the workflow as a
 * string collection. Execute gets a usable connection from the value produced by a Connect
 * activity and resolves the datacenter by its inventory path. It then reads the datacenter's
 * hostFolder and walks that folder's direct children: a cluster contributes the names of its
 * member hosts, a standalone HostSystem contributes its own name, and any other child type is
 * skipped. An empty list is treated as a failure, and every failure becomes a tracked message that
 * is rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using VimApi25;
using System.Collections.ObjectModel;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List Hosts")]
    [CustomDescription("Lists all the Hosts from the specified Datacenter")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Host")]
    [ShowInToolbox(false)]
    [Designer(typeof(ListHostsDesigner))]
    public sealed class ListHosts : RALVIDORActivityBase
    {
        #region ListHosts
        public ListHosts()
            : base()
        {
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Untyped so it can carry whatever the Connect to host activity outputs;
        /// Utils.PersistanceConnectionCheck turns it into a VMwareSVC.Connect at run time, and
        /// Utils.CloseConnection receives the same value at the end.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<System.Object> connection { get; set; }

        /// <summary>
        /// Passed unchanged as a vSphere inventory path to FindByInventoryPath, so the text must
        /// match the datacenter's inventory path as entered.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Datacenter Name")]
        [Description("Enter the name of the Datacenter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DatacenterName { get; set; }

        /// <summary>
        /// Set only when at least one host name was found; on any failure the argument keeps
        /// whatever value it had before.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of existing Host names")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<System.Collections.ObjectModel.Collection<string>> Output { get; set; }
        #endregion

        #region Protected methods
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled, TrackOutputs and StopOnError are compared as strings against the YesNo
            // editor's "Yes", so any other value counts as No; when disabled nothing runs and
            // Output is left unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Everything below uses this resolved connection; the raw argument value is
                    // read again only when the connection is closed.
                    VMwareSVC.Connect sic = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference searchIndex = new ManagedObjectReference();
                    System.Collections.ObjectModel.Collection<string> result = new System.Collections.ObjectModel.Collection<string>();

                    searchIndex = sic.sic.searchIndex;

                    string path = DatacenterName.Get(context);
                    // Null and empty names are rejected before any server call; the thrown
                    // exception goes to the catch block below like every other failure.
                    if (string.IsNullOrEmpty(path))
                    {
                        throw new Exception("The specified Datacenter Name is invalid");
                    }

                    ManagedObjectReference datacenter = sic.service.FindByInventoryPath(searchIndex, path);
                    ManagedObjectReference hostFolder = (ManagedObjectReference)VMwareSVC.getObjectProperty(sic, datacenter, "hostFolder");
                    // Only the direct children of hostFolder are visited, so a host inside a
                    // subfolder of hostFolder is not listed; for example a cluster holding h1 and
                    // h2 followed by a standalone h3 yields h1, h2, h3 in that order.
                    foreach (ManagedObjectReference itHost in (ManagedObjectReference[])VMwareSVC.getObjectProperty(sic, hostFolder, "childEntity"))
                    {
                        if (itHost.type.Equals("ClusterComputeResource"))
                        {
                            // A cluster's "host" property lists its member HostSystem references,
                            // and each member's "name" is read with a separate property call.
                            foreach (ManagedObjectReference itHostFromCluster in (ManagedObjectReference[])VMwareSVC.getObjectProperty(sic, itHost as ManagedObjectReference, "host"))
                            {
                                result.Add(VMwareSVC.getObjectProperty(sic, itHostFromCluster, "name") as string);
                            }
                        }
                        else if (itHost.type.Equals("HostSystem"))
                        {
                            result.Add(VMwareSVC.getObjectProperty(sic, itHost, "name") as string);
                        }
                    }

                    // An empty list is reported as a tracked message and then thrown, so
                    // StopOnError decides whether it stops the workflow.
                    if (result.Count == 0)
                    {
                        TrackData("", "No Hosts were found", context);
                        throw new Exception("No Hosts were found.");
                    }
                    else
                    {
                        // Set the result and track output
                        Output.Set(context, result);
                        // Each host is tracked as Host[0], Host[1] and so on, in the same order as
                        // the collection.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            for (int i = 0; i < result.Count; i++)
                            {
                                TrackData("Host[" + i.ToString() + "]", result[i], context);
                            }
                        }
                    }

                    // Close the Web Service Connection if it's not persistent.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), sic);
                }
                catch (Exception ex)
                {
                    // The inner exception is added through its full ToString, so the tracked
                    // message also carries its type and stack trace.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", msg, context);

                    // When StopOnError is not Yes the activity completes normally after tracking
                    // the message, and the workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }
        #endregion
    }
}
