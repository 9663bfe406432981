/*
 * Finds a vApp by walking a slash-separated path of vApp names, starting at a cluster's root
 * resource pool, and outputs the vApp's managed object ID. Execute resolves the connection and
 * validates the path, datacenter and cluster names. It locates the root pool through the search
 * index by inventory path, then calls FindChild once per path segment, each result becoming the
 * parent for the next. A missing pool or segment leaves the result null, which is reported as not
 * found. Errors are tracked and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using System.Security;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    #region Attributies

    [DisplayName("Get VApp")]
    [CustomDescription("Returns the specified vApp ID")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [Designer(typeof(GetVAppDesigner))]

    #endregion Attributies

    public sealed class GetVApp : RALVIDORActivityBase
    {
        public GetVApp()
        {
        }

        #region Parameters

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [RequiredArgument]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Matched one segment at a time, e.g. "Outer/Inner" looks for Inner directly under Outer,
        /// and Outer directly under the cluster's root pool.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Path")]
        [Description("Specify the path where the desired vApp is. For example: vAppName1/vAppName2/DesiredVApp")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [RequiredArgument]
        public InArgument<string> Path { get; set; }

        [Category("Parameters")]
        [DisplayName("Cluster Name")]
        [Description("Enter the name of the Cluster")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [RequiredArgument]
        public InArgument<string> ClusterName { get; set; }

        [Category("Parameters")]
        [DisplayName("Datacenter Name")]
        [Description("Enter the name of the Datacenter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [RequiredArgument]
        public InArgument<string> DatacenterName { get; set; }

        #endregion Parameters

        #region Output
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the resulting vApp ID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #endregion Output

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime start_time = DateTime.Now;
                    #region Parameters initialization

                    // The connection is resolved before the input checks, so a connection problem
                    // is reported ahead of an empty path or name.
                    VMwareSVC.Connect connection = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    #endregion Parameters initialization

                    if (string.IsNullOrWhiteSpace(this.Path.Get(context)))
                    {
                        throw new Exception("The specified VirtualApp path name is invalid.");
                    }

                    // Split keeps empty segments, so a leading, trailing or doubled slash passes
                    // an empty name to FindChild.
                    string[] vAppNames = this.Path.Get(context).Split(new char[] { '/' });

                    // Despite the name, this ends up holding the search index reference, which is
                    // the object that FindByInventoryPath and FindChild are invoked on.
                    ManagedObjectReference rootFolder = new ManagedObjectReference();
                    rootFolder = connection.sic.searchIndex;

                    string datacenter_name = DatacenterName.Get(context);
                    string cluster_name = ClusterName.Get(context);

                    if (string.IsNullOrEmpty(datacenter_name))
                    {
                        throw new Exception("The specified Datacenter Name is invalid");
                    }

                    if (string.IsNullOrEmpty(cluster_name))
                    {
                        throw new Exception("The specified Cluster Name is invalid");
                    }

                    ManagedObjectReference pool = new ManagedObjectReference();

                    ManagedObjectReference vApp = new ManagedObjectReference();
                    // Builds the inventory path of the cluster's root resource pool, e.g.
                    // datacenter "DC1" and cluster "Prod" give "DC1/host/Prod/Resources"; a path
                    // that matches nothing yields null.
                    pool = connection.service.FindByInventoryPath(rootFolder, datacenter_name + "/host/" + cluster_name + "/Resources");

                    foreach (string vAppName in vAppNames)
                    {
                        // Once pool is null or has no Value, every later segment also yields null
                        // without a server call, e.g. for "A/B" with A missing, A gives null, B is
                        // skipped, and vApp stays null.
                        vApp = pool != null && pool.Value != null ? connection.service.FindChild(rootFolder, pool, vAppName) : null;
                        pool = vApp;
                    }

                    // Covers both a missing cluster pool and any missing segment; the message is
                    // tracked here and then tracked again, wrapped, by the catch block.
                    if (vApp == null)
                    {
                        TrackData("", "The specified vApp was not found.", context);
                        throw new Exception("The specified vApp is invalid or it was not found.");
                    }

                    this.Output.Set(context, vApp.Value);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", vApp.Value, context);
                    }

                    DateTime end_time = DateTime.Now;
                    // Combines the Seconds and Milliseconds components of the elapsed time, e.g. 2
                    // s 350 ms gives 0.35 + 2 = 2.35, which is then tracked.
                    double benchmark = (end_time - start_time).Milliseconds / 1000.0 + (double)(end_time - start_time).Seconds;
                    TrackData("", "benchmark: " + benchmark + " seconds", context);

                    // Reached only after every step above succeeded; the catch block does not call
                    // CloseConnection.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), connection);
                }
                catch (Exception ex)
                {
                    // The message includes the inner exception when there is one and is always
                    // tracked; it is rethrown as a new plain Exception only when StopOnError is
                    // Yes, otherwise the activity ends normally with Output unset.
                    string exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage = exceptionMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", exceptionMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exceptionMessage);
                    }
                }
            }
        }
    }
}
