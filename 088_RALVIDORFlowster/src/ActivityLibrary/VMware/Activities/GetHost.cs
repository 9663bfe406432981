/*
 * Finds a host in a VMware inventory by datacenter name and host name, and writes the host's
 * managed object ID to the workflow. Execute gets a session from the shared Utils helper and
 * resolves the datacenter through the session's search index. It then reads the datacenter's host
 * folder and passes that folder's child entities to GetHostMOB. GetHostMOB walks clusters, compute
 * resources, standalone hosts and nested folders depth-first. Every failure is caught, turned into
 * a tracked message, and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using VimApi25;
using System.Security.Principal;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// The attributes put the activity under the Host branch of the designer tree, hide it from the
    /// toolbox and bind it to GetHostDesigner for editing.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Host")]
    [CustomDescriptionAttribute("Gets and returns the Host ID")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Host")]
    [ShowInToolbox(false)]
    [Designer(typeof(GetHostDesigner))]
    public sealed class GetHost : RALVIDORActivityBase
    {

        //VMware Connection
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        //DatacenterName
        [Category("Parameters")]
        [DisplayName("Datacenter Name")]
        [Description("Enter the name of the Datacenter")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> DatacenterName { get; set; }

        //HostName
        [Category("Parameters")]
        [DisplayName("Host Name")]
        [Description("Enter the name of the Host under the datacenter branch")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> HostName { get; set; }


        // Additional Outputs

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the resulting Host ID. If the Host is not found, value is empty")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> Output { get; set; }


        public GetHost()
            : base()
        {
        }


        /// <summary>
        /// Does nothing unless Enabled equals the string form of YesNo.Yes; in that case Output is
        /// never set.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            //Check if profile is enabled for this activity
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Handle Guid Persistance and override credentials
                    //First persistance gets higher prio.
                    VMwareSVC.Connect clientSessionObj = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference servInstance = new ManagedObjectReference();


                    // The search index from the session is the root that FindByInventoryPath
                    // resolves the datacenter path against.
                    servInstance = clientSessionObj.sic.searchIndex;

                    String dcName = DatacenterName.Get(context);
                    String hostLabel = HostName.Get(context);

                    // These checks throw into the catch block below, so with StopOnError off an
                    // empty name only produces a tracked message and leaves Output unset.
                    if (String.IsNullOrEmpty(dcName))
                        throw new Exception("The specified Datacenter Name is invalid");

                    if (String.IsNullOrEmpty(hostLabel))
                        throw new Exception("The specified path is invalid");

                    ManagedObjectReference hostmor = new ManagedObjectReference();

                    // The datacenter name is treated as an inventory path, so a datacenter nested
                    // in a folder must be given with its folder prefix.
                    ManagedObjectReference dcmor = clientSessionObj.service.FindByInventoryPath(servInstance, dcName);
                    // A datacenter's hosts hang under its hostFolder; its childEntity array is the
                    // top level that the recursive search starts from.
                    ManagedObjectReference hostFolderMor = (ManagedObjectReference)VMwareSVC.getObjectProperty(clientSessionObj, dcmor, "hostFolder");
                    ManagedObjectReference[] children = (ManagedObjectReference[])VMwareSVC.getObjectProperty(clientSessionObj, hostFolderMor, "childEntity");

                    hostmor = GetHostMOB(clientSessionObj, hostLabel, children);

                    // The type check ensures that only a HostSystem reference is reported as
                    // found. The thrown exception is caught below, so the not-found case is
                    // tracked twice: once plainly and once wrapped in the error text.
                    if (hostmor == null || !hostmor.type.Equals("HostSystem"))
                    {
                        TrackData(String.Empty, "The specified Host was not found.", context);
                        throw new Exception("The specified Host was not found.");
                    }

                    // Only the reference's Value string is returned, without its type, so later
                    // activities must rebuild the reference as a HostSystem.
                    Output.Set(context, hostmor.Value);

                    // Tracking is optional and happens after Output is set, so it never changes
                    // the result.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", hostmor.Value, context);
                    }

                    //Close the VMware Client connection
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), clientSessionObj);

                }
                catch (Exception e)
                {
                    // The inner exception is appended as a whole through ToString, so the tracked
                    // text includes its type and stack trace, not just its message.
                    String message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        message = message + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    TrackData(String.Empty, message, context);


                    // The original exception is replaced by a new one that carries only the
                    // combined message text.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }

            }

        }

        /// <summary>
        /// Returns the first host whose name matches, searching children in array order and
        /// descending into folders as it meets them. When two hosts share a name, the one reached
        /// first wins. Other child types are skipped, and an empty array gives null.
        /// </summary>
        private static ManagedObjectReference GetHostMOB(VMwareSVC.Connect connObj, String hostNm, ManagedObjectReference[] children)
        {
            ManagedObjectReference hostToReturn;

            foreach (ManagedObjectReference child in children)
            {
                // If it's a cluster or resource pool, it should have more children.
                // CASE 1: Cluster
                if (child.type.Equals("ClusterComputeResource") || child.type.Equals("ComputeResource"))
                {
                    // Clusters and standalone compute resources both list their hosts in the
                    // "host" property rather than in childEntity.
                    ManagedObjectReference[] cluster_hosts = (ManagedObjectReference[])VMwareSVC.getObjectProperty(connObj, child, "host");

                    if (cluster_hosts.Count() != 0)
                    {
                        // Names are compared with Equals on the returned object, which is exact
                        // and case-sensitive when the value is a string. The Where pass reads each
                        // name again to pick the first match.
                        if (cluster_hosts.ToList().Any(x => VMwareSVC.getObjectProperty(connObj, x, "name").Equals(hostNm)))
                        {
                            return cluster_hosts.ToList().Where(x => VMwareSVC.getObjectProperty(connObj, x, "name").Equals(hostNm)).First();
                        }
                    }
                }

                // If it's a host, return the host.
                // CASE 2: Host
                else if (child.type.Equals("HostSystem"))
                {
                    // A host placed directly in the folder is matched by its own name property.
                    if (VMwareSVC.getObjectProperty(connObj, child, "name").Equals(hostNm))
                    {
                        return child;
                    }
                }

                // If it's a folder, go deeper in the hierarchy.
                // CASE 3: Folder
                else if (child.type.Equals("Folder"))
                {
                    // A folder is searched recursively, and its result is returned only when
                    // non-null so that siblings after it are still checked on a miss.
                    ManagedObjectReference[] old_children = (ManagedObjectReference[])VMwareSVC.getObjectProperty(connObj, child, "childEntity");
                    hostToReturn = GetHostMOB(connObj, hostNm, old_children);
                    if (hostToReturn != null)
                        return hostToReturn;
                }
            }

            // Null here means no match at this level or below; Execute turns it into the not-found
            // error.
            return null;
        }

    }

}
