/*
 * Resolves a vApp inside a VMware cluster and returns its managed object reference value as the
 * activity output. Execute first checks the path, datacenter and cluster inputs. It then starts
 * from the cluster's root resource pool, addressed as Datacenter/host/Cluster/Resources, and walks
 * the slash-separated path one child at a time through VMwareSVC.findChild. The connection
 * resolved from the connection input is shared by every lookup and is closed through
 * Utils.CloseConnection after the outputs are set. Any failure becomes a tracked message, which is
 * rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using System;
using System.Activities;
using System.ComponentModel;
using VMware.Vim;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get VApp")]
    [CustomDescription("Returns the specified vApp ID")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetVAppDesigner))]


    public sealed class GetVApp : RALVIDORActivityBase
    {
        public GetVApp()
            : base()
        {

        }

        #region Properties

        //INPUT

        /// <summary>
        /// Input param : Server connection
        /// </summary>
        /// <remarks>Type : object - REQUIRED - Public -Designer</remarks>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Input param : vApp path
        /// </summary>
        /// <remarks>Type : string - REQUIRED - Public -Designer</remarks>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Path")]
        [Description("Specify the path where the desired vApp is. For example: vAppName1/vAppName2/DesiredVApp")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Path { get; set; }

        /// <summary>
        /// Input param : Cluster name
        /// </summary>
        /// <remarks>Type : string - REQUIRED - Public -Designer</remarks>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Cluster Name")]
        [Description("Enter the Name of the Cluster")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ClusterName { get; set; }

        /// <summary>
        /// Input param : Datacenter name
        /// </summary>
        /// <remarks>Type : string - REQUIRED - Public -Designer</remarks>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Datacenter Name")]
        [Description("Enter the Name of the Datacenter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DatacenterName { get; set; }

        //OUTPUT

        /// <summary>
        /// Output param : the resulting vApp ID
        /// </summary>
        /// <remarks>Type : string -OPTIONAL - Public -Designer</remarks>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the resulting vApp ID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }


        #endregion

        /////////////////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Executes internal logic
        /// </summary>
        /// <param name="context">Contains the runtime environment</param>
        /////////////////////////////////////////////////////////////////////////////////////////////////////
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string against the text of YesNo.Yes. Any other value skips
            // the whole body, so no server calls are made and Output is left unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Start time for the benchmark entry tracked near the end of the success path.
                    DateTime st = System.DateTime.Now;

                    // The client of this resolved connection is reused for the root pool lookup
                    // and for every findChild call below.
                    Classes.VMwareSVC.Connect vsConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // Whitespace-only paths are rejected here, before Split, so an empty string
                    // never becomes a single empty segment.
                    if (string.IsNullOrWhiteSpace(Path.Get(context))) { throw new System.Exception("The specified VirtualApp path Name is invalid."); }
                    // Example: "vApp1/vApp2/Target" gives three segments, looked up in that order,
                    // each under the object found for the previous one.
                    string[] vAppPath = Path.Get(context).Split('/');

                    string DatacenterName_local = DatacenterName.Get(context);
                    string ClusterName_local = ClusterName.Get(context);

                    // These checks use IsNullOrEmpty rather than IsNullOrWhiteSpace, so a name
                    // made only of spaces passes and goes into the root path lookup.
                    if (string.IsNullOrEmpty(DatacenterName_local)) { throw new System.Exception("The specified Datacenter Name is invalid"); }
                    if (string.IsNullOrEmpty(ClusterName_local)) { throw new System.Exception("The specified Cluster Name is invalid"); }

                    ManagedObjectReference moRef = new ManagedObjectReference();
                    ManagedObjectReference VApp = new ManagedObjectReference();

                    //here path would be @"DCNAME/host/CLUSTERNAME/Resources";

                    moRef = Classes.VMwareSVC.findManagedObjectReferenceByPath(vsConnection.client, DatacenterName_local + @"/host/" + ClusterName_local + @"/Resources");


                    // Each pass replaces moRef with the child just found, so after the loop VApp
                    // holds the object for the last segment. Once any lookup yields null, the
                    // guard skips findChild for every remaining segment and VApp stays null.
                    // Example: with DatacenterName DC1, ClusterName CL1 and Path A/B, the search
                    // starts at DC1/host/CL1/Resources, finds A there, then finds B under A.
                    foreach (var vAppPathPart in vAppPath)
                    {
                        VApp = moRef != null && moRef.Value != null ? Classes.VMwareSVC.findChild(vsConnection.client, moRef, vAppPathPart) : null;
                        moRef = VApp;
                    }

                    // Null here means the root pool or some path segment was not found. The
                    // tracked note is followed by an exception that the catch block below tracks
                    // again.
                    if (VApp == null)
                    {
                        TrackData("", "The specified vApp was not found.", context);
                        throw new System.Exception("The specified vApp is invalid or it was not found.");
                    }

                    //OUTPUTS
                    Output.Set(context, VApp.Value);
                    // Output is always set on this path; only the extra tracking entry depends on
                    // TrackOutputs.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", VApp.Value, context);
                    }

                    //TIMER END
                    DateTime et = System.DateTime.Now;

                    // Elapsed wall-clock time as fractional seconds, for example 0.75 for 750
                    // milliseconds.
                    double cs = (et - st).TotalSeconds;

                    //TRACK ACTIVITY BENCHMARK
                    TrackData("", "benchmark: " + cs.ToString() + " seconds", context);
                    // Closing happens after the outputs and the benchmark are recorded; an
                    // exception thrown above goes straight to the catch and skips this call.
                    Classes.Utils.CloseConnection(connection.Get(context), vsConnection);
                }
                catch (System.Exception ex)
                {
                    // The message quotes ex.Message and, when an inner exception exists with
                    // non-empty text, appends its full ToString output on a new line.
                    string strException = @"An error has occurred. The error is """ + ex.Message.ToString() + @"""";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strException += "\n" + @"Additional error info: """ + ex.InnerException.ToString() + @"""";
                    }

                    TrackData("", strException, context);

                    // When StopOnError is not Yes, the error is only tracked and the activity
                    // completes without setting Output.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(strException);
                    }
                }
            }
        }

    }

}
