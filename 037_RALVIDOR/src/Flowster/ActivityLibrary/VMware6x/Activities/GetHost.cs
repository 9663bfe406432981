/*
 * Looks up a host by name inside one named datacenter and returns the value of its managed object
 * reference as a workflow output. Execute resolves the datacenter through the connection and reads
 * the child entities of its host folder. It hands them to GetHostItem, which walks clusters,
 * standalone compute resources and nested folders depth-first until a host's name matches. A
 * missing host is raised as an exception. The shared catch block turns every exception into a
 * tracked message and rethrows it only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// This is the Get Host activity.
    /// </summary>
    
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Host")]
    [CustomDescription("Gets and returns the Host ID")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/Host")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetHostDesigner))]
    public sealed partial class GetHost : RALVIDORActivityBase
    {
        #region Constructor

        public GetHost() : base() { }

        #endregion

        #region Properties

        #region Input
        /// <summary>
        /// Receives the object produced by the connect activity; Execute passes it to
        /// PersistanceConnectionCheck at the start and to CloseConnection at the end of a
        /// successful run.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Datacenter Name")]
        [Description("Enter the Name of the Datacenter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DatacenterName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Host Name")]
        [Description("Enter the Name of the Host under the datacenter branch")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> HostName { get; set; }

        #endregion

        #region Output

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the resulting Host ID. If the Host is not found, value is empty")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #endregion

        #endregion

        #region Execute

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the string form of YesNo.Yes, so any other value makes the
            // activity a no-op that sets no output.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    VMwareSVC.Connect connObj = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    #region User Code

                    // Get the input

                    string datacenterName = this.DatacenterName.Get(context);
                    string hostName = this.HostName.Get(context);

                    // A null or empty datacenter or host name is rejected before any server call
                    // is made; the exception lands in the catch block below like every other
                    // failure.
                    if (string.IsNullOrEmpty(datacenterName))
                        throw new Exception("The specified Datacenter Name is invalid");

                    if (string.IsNullOrEmpty(hostName))
                        throw new Exception("The specified path is invalid");

                    HostSystem host = null;
                    // Find the matching datacenter
                    var datacenterMor = VMwareSVC.findManagedObjectReferenceByPath(connObj.client, datacenterName);
                    // Get hosts
                    var hostFolderMor = ((Datacenter)connObj.client.GetView(datacenterMor, null)).HostFolder;
                    // ChildEntity lists only the top level under the host folder; hosts inside
                    // compute resources, clusters or subfolders are reached through the recursive
                    // search in GetHostItem.
                    var children = ((Folder)connObj.client.GetView(hostFolderMor, null)).ChildEntity;

                    host = GetHostItem(connObj, hostName, children);

                    // When the search returns null, the message is tracked here and tracked again,
                    // wrapped, by the catch block, so the log shows it twice; Output stays unset.
                    if (host == null)
                    {
                        // For tracking and logging
                        TrackData("", "The specified Host was not found.", context);
                        throw new Exception("The specified Host was not found.");
                    }

                    //Output:
                    Output.Set(context, host.MoRef.Value);

                    //For tracking/logging
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The tracked value is the string written to Output: only the Value part
                        // of the host's managed object reference, without its Type. That is the
                        // form the HostID input of GetHostAdvancedOptions takes, since that
                        // activity supplies the HostSystem type itself.
                        TrackData("Output", host.MoRef.Value, context);
                    }

                    #endregion

                    //close the connection
                    Classes.Utils.CloseConnection(connection.Get(context), connObj);

                }
                catch (Exception ex)
                {
                    // Builds the message from ex.Message plus, when present, the inner exception's
                    // full ToString on a second line; a missing host yields An error has occurred.
                    // The error is "The specified Host was not found.". CloseConnection sits at
                    // the end of the try body, so it is skipped whenever this catch runs.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    //Track data:
                    TrackData("", msg, context);

                    // With StopOnError not Yes, the error is only tracked and the workflow
                    // continues without Output being set.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }

        /// <summary>
        /// Searches children depth-first in array order and returns the first host whose Name
        /// equals hostNm exactly (ordinal, case-sensitive), or null when none matches; entities of
        /// any other type are skipped. For example, a folder listed before a cluster is searched
        /// completely, including its subfolders, before the cluster is looked at.
        /// </summary>
        private static HostSystem GetHostItem(VMwareSVC.Connect connObj, string hostNm, ManagedObjectReference[] children)
        {
            foreach (var child in children)
            {
                if (child.Type.Equals("ClusterComputeResource") || child.Type.Equals("ComputeResource"))
                {
                    // Each GetView call goes to the server; because the Select is deferred,
                    // Count() and FirstOrDefault each enumerate it and fetch the host views again.
                    var hosts = (((ComputeResource)connObj.client.GetView(child, null)).Host)
                        .Select(x => (HostSystem)connObj.client.GetView(x, null));

                    if (hosts.Count() != 0)
                    {
                        var hostSystem = hosts.FirstOrDefault(x => x.Name == hostNm);
                        if (hostSystem != null)
                        {
                            return hostSystem;
                        }
                    }
                }
                else if (child.Type.Equals("HostSystem"))
                {
                    var hostSystem = (HostSystem)connObj.client.GetView(child, null);
                    if (hostSystem.Name == hostNm)
                    {
                        return hostSystem;
                    }
                }
                else if (child.Type.Equals("Folder"))
                {
                    var hostFolder = ((Folder)connObj.client.GetView(child, null));
                    var childEntities = hostFolder.ChildEntity;
                    // A null result from the subfolder means the scan continues with the remaining
                    // siblings instead of stopping.
                    var hostSystem = GetHostItem(connObj, hostNm, childEntities);
                    if (hostSystem != null)
                    {
                        return hostSystem;
                    }

                }
            }

            return null;
        }

        #endregion
    }
}
