/*
 * Lists the names of the child resource pools directly under one point in a VMware cluster's
 * resource pool tree, as a workflow activity step. Execute turns the connection argument into a
 * live connection and builds an inventory path from the datacenter, the cluster and the optional
 * Path input. It looks that path up through the server's search index, then reads the found
 * object's resourcePool children and fetches each child's name. The names are written to Output
 * and can also be tracked one by one. Any failure is tracked as an error message, and it is
 * rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [Designer(typeof(ListResourcePoolsDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List Resource Pools")]
    [CustomDescription("Retrieves a list of all the resource pools")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Resource Pool")]
    [ShowInToolbox(false)]
    public sealed class ListResourcePools : RALVIDORActivityBase
    {
        #region Properties

        #region Inputs
        /// <summary>
        /// Opaque connection object from an earlier connect step. Execute passes it to
        /// PersistanceConnectionCheck to get the live connection, and passes it again to
        /// CloseConnection together with that live connection after a successful listing.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Optional slash-separated chain of pool names, appended after the cluster's Resources
        /// pool. When it is null or empty, the direct children of Resources itself are listed.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Path")]
        [Description("Specify the path where the desired Resource Pool is. If left empty it will return the Parent Resource Pool. For example: ResourcePoolName1/ResourcePoolName2/DesiredResourcePool")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Path { get; set; }

        /// <summary>
        /// Required in the designer. Execute also throws when it is null or empty, before any
        /// lookup is made.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Cluster Name")]
        [Description("Enter the name of the Cluster")]
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClusterName { get; set; }

        /// <summary>
        /// Required in the same way as ClusterName, and checked first. An empty value throws "The
        /// specified Datacenter Name is invalid".
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Datacenter Name")]
        [Description("Enter the name of the Datacenter")]
        [DefaultValue("")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DatacenterName { get; set; }
        #endregion

        #region Outputs

        /// <summary>
        /// Set only on success. It holds the child pool names in the order the server returned
        /// their references, and it is never set to an empty collection, because an empty result
        /// throws instead.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of Resource Pools found on the specified path")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        #endregion

        #endregion
        
        #region Execute
        /// <summary>
        /// Runs only when Enabled equals the string form of YesNo.Yes. Any other value makes the
        /// step a no-op and leaves Output unset.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime start = DateTime.Now;
                    // The live connection's sic.searchIndex and service members drive every lookup
                    // below.
                    VMwareSVC.Connect con = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    VimApi25.ManagedObjectReference vimSearchRef = new VimApi25.ManagedObjectReference();
                    vimSearchRef = con.sic.searchIndex;

                    string serverName = DatacenterName.Get(context);
                    string clusterName = ClusterName.Get(context);

                    if (string.IsNullOrEmpty(serverName))
                    {
                        throw new Exception("The specified Datacenter Name is invalid");
                    }
                    if (string.IsNullOrEmpty(clusterName))
                    {
                        throw new Exception("The specified Cluster Name is invalid");
                    }

                    VimApi25.ManagedObjectReference topLevelFolder = new VimApi25.ManagedObjectReference();

                    // Example: datacenter "DC1", cluster "C1" and Path "Pool1/Pool2" give
                    // "DC1/host/C1/Resources/Pool1/Pool2". With no Path the lookup stops at
                    // "DC1/host/C1/Resources".
                    if (Path.Get(context) != null && Path.Get(context) != string.Empty)
                    {
                        topLevelFolder = con.service.FindByInventoryPath(vimSearchRef, serverName + "/host/" + clusterName + "/Resources/" + Path.Get(context));
                    }
                    else
                    {
                        topLevelFolder = con.service.FindByInventoryPath(vimSearchRef, serverName + "/host/" + clusterName + "/Resources");
                    }
                    // A null reference means the path matched nothing. The message is tracked here
                    // before throwing, and the catch below tracks the wrapped error as well.
                    if (topLevelFolder == null)
                    {
                        TrackData("", "The specified Path was not found.", context);
                        throw new Exception("The specified Path is invalid or it was not found.");
                    }

                    // resourcePool holds only the direct child pools of the found pool, so deeper
                    // pools are not listed. Each child costs one more property call to read its
                    // name.
                    VimApi25.ManagedObjectReference[] topFolderChildren = VMwareSVC.getObjectProperty(con, topLevelFolder, "resourcePool") as VimApi25.ManagedObjectReference[];
                    Collection<string> Resourcepools = new Collection<string>();
                    foreach (VimApi25.ManagedObjectReference rpl in topFolderChildren)
                    {
                        Resourcepools.Add(VMwareSVC.getObjectProperty(con, rpl, "name") as string);
                    }

                    // An empty child list is treated as an error rather than as an empty Output,
                    // so it goes through the catch and the StopOnError handling.
                    if (!Resourcepools.Any())
                    {
                        TrackData("", "No Resource Pools were found", context);
                        throw new Exception("No Resource Pools were found"); 
                    }

                    Output.Set(context, Resourcepools);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        for (int i = 0; i < Resourcepools.Count; i++)
                        {
                            // Titles are 1-based, so the first name is passed as "Resource Pool
                            // [1]".
                            TrackData("Resource Pool [" + (i + 1).ToString() + "]", Resourcepools[i], context);
                        }
                    }

                    DateTime finish = DateTime.Now;
                    // Adds the Seconds and Milliseconds components of the elapsed span. For
                    // example, 2 s and 345 ms give 2.345.
                    var benchmark = ((((TimeSpan)(finish - start)).Milliseconds / 1000.0) + ((TimeSpan)(finish - start)).Seconds);
                    TrackData("", "benchmark: " + benchmark.ToString() + " seconds", context);

                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), con);
                }
                catch (Exception ex)
                {
                    string strError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Appends the inner exception's full ToString text when one exists.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", strError, context);
                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // moves past this step with Output unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strError);
                    }
                }
            }
        }
        #endregion
    }
}
