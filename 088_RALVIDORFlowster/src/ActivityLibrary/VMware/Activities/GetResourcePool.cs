/*
 * Workflow activity that looks up a VMware resource pool by inventory path and returns its managed
 * object reference value. Execute runs only when Enabled is Yes. It resolves the connection
 * through Utils.PersistanceConnectionCheck, checks the datacenter and cluster names, and builds a
 * path under the cluster's Resources folder. It then queries the search index with
 * FindByInventoryPath, sets Output, and tracks the result and a timing figure. Any failure is
 * logged through TrackData and is rethrown only when StopOnError is Yes.
 */
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using System;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Expressions;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Resource Pool")]
    [CustomDescriptionAttribute("Returns the specified Resource Pool ID")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Resource Pool")]
    [ShowInToolboxAttribute(false)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.VMware.Designers.VMGetResourcePoolDesigner))]
    public sealed class GetResourcePool : RALVIDORActivityBase
    {
        public GetResourcePool()
            : base()
        {
        }

        #region Arguments

        #region Input Arguments
        /// <summary>
        /// Typed as object. Execute passes the raw value to PersistanceConnectionCheck to get a
        /// VMwareSVC.Connect, and passes it again to CloseConnection at the end.
        /// </summary>
        [DefaultValueAttribute("")]
        [RequiredArgumentAttribute]
        [CategoryAttribute("Parameters")]
        [DisplayName("Connection")]
        [DescriptionAttribute("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [BrowsableAttribute(true)]
        [ShowDropDownAttribute(true)]
        [Editor(
            typeof(ComboArgsFromValueEditor),
            typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Optional. A non-empty value is appended after "/Resources/", so "Pool1/Pool2" with
        /// datacenter DC1 and cluster C1 becomes "DC1/host/C1/Resources/Pool1/Pool2". An empty or
        /// null value searches "DC1/host/C1/Resources" itself.
        /// </summary>
        [DefaultValueAttribute("")]
        [CategoryAttribute("Parameters")]
        [DisplayName("Path")]
        [DescriptionAttribute("Specify the path where the desired Resource Pool is. If left empty it will return the Parent Resource Pool. For example: ResourcePoolName1/ResourcePoolName2/DesiredResourcePool")]
        [BrowsableAttribute(true)]
        [ShowDropDownAttribute(true)]
        [Editor(
            typeof(ComboArgsFromValueEditor),
            typeof(DialogPropertyValueEditor))]
        public InArgument<string> Path { get; set; }

        /// <summary>
        /// Marked required for the designer, and Execute also throws when the value is null or
        /// empty.
        /// </summary>
        [DefaultValueAttribute("")]
        [RequiredArgumentAttribute]
        [CategoryAttribute("Parameters")]
        [DisplayName("Cluster Name")]
        [DescriptionAttribute("Enter the name of the Cluster")]
        [BrowsableAttribute(true)]
        [ShowDropDownAttribute(true)]
        [Editor(
            typeof(ComboArgsFromValueEditor),
            typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClusterName { get; set; }

        [DefaultValueAttribute("")]
        [RequiredArgumentAttribute]
        [CategoryAttribute("Parameters")]
        [DisplayName("Datacenter Name")]
        [DescriptionAttribute("Enter the name of the Datacenter")]
        [BrowsableAttribute(true)]
        [ShowDropDownAttribute(true)]
        [Editor(
            typeof(ComboArgsFromValueEditor),
            typeof(DialogPropertyValueEditor))]
        public InArgument<string> DatacenterName { get; set; }
        #endregion

        #region Output Arguments
        /// <summary>
        /// Receives foundItem.Value, the identifier string of the found managed object, not the
        /// object reference itself.
        /// </summary>
        [CategoryAttribute("Read-Only Output")]
        [DisplayName("Output")]
        [DescriptionAttribute("Outputs the resulting Resource Pool ID. ")]
        [ShowDropDownAttribute(true)]
        [Editor(
            typeof(ComboArgsForOutArgumentEditor),
            typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }
        #endregion

        #endregion

        #region Execute Method
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared against the enum member's name. Any other value skips
            // all work, so Output is never set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Start Benchmark
                    var startTime = System.DateTime.Now;
                    //Get connection
                    VMwareSVC.Connect connection = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    // The search index reference from the connection is the target object that
                    // FindByInventoryPath searches.
                    VimApi25.ManagedObjectReference propCol = new VimApi25.ManagedObjectReference();
                    propCol = connection.sic.searchIndex;

                    string DCName = DatacenterName.Get(context);
                    string ClusterName = this.ClusterName.Get(context);
                    // Both names are validated before any remote call. The exceptions land in the
                    // catch below, which wraps their messages.
                    if (string.IsNullOrEmpty(DCName))
                    {
                        throw new Exception("The specified Datacenter Name is invalid");
                    }
                    if (string.IsNullOrEmpty(ClusterName))
                    {
                        throw new Exception("The specified Cluster Name is invalid");
                    }

                    VimApi25.ManagedObjectReference foundItem = new VimApi25.ManagedObjectReference();
                    // Only null and empty are treated as "no path". A whitespace-only Path is
                    // still appended and will most likely match nothing.
                    if (Path.Get(context) != null && Path.Get(context) != string.Empty)
                    {
                        foundItem = connection.service.FindByInventoryPath(propCol, DCName + "/host/" + ClusterName + "/Resources/" + Path.Get(context));
                    }
                    else
                    {
                        foundItem = connection.service.FindByInventoryPath(propCol, DCName + "/host/" + ClusterName + "/Resources");
                    }

                    // A null result means no inventory item matched the built path. The "not
                    // found" note is tracked before the exception, which the catch below tracks
                    // again in wrapped form.
                    if (foundItem == null)
                    {
                        TrackData("", "The specified Path was not found.", context);
                        throw new Exception("The specified Path is invalid or it was not found.");
                    }

                    //Output result
                    this.Output.Set(context, foundItem.Value);

                    // The found value is written to tracking only when TrackOutputs is Yes. The
                    // benchmark line below is tracked regardless.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", foundItem.Value, context);
                    }

                    //End benchmark
                    var endTime = System.DateTime.Now;
                    // Adds only the Seconds and Milliseconds components of the elapsed TimeSpan.
                    // For 1.25 s this gives 250/1000 + 1 = 1.25, but 61.5 s would report 1.5
                    // because minutes are dropped.
                    var appDataTime = (endTime - startTime).Milliseconds / 1000d + (endTime - startTime).Seconds;
                    TrackData("", "benchmark: " + appDataTime.ToString() + " seconds", context);

                    // Runs only after every earlier step succeeded, because a throw above jumps
                    // straight to the catch.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), connection);
                }
                catch (Exception ex)
                {
                    // Example: a not-found path yields An error has occurred. The error is "The
                    // specified Path is invalid or it was not found.". The full inner exception
                    // text is appended on a new line only when an inner exception exists.
                    string exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", exceptionMessage, context);

                    //Throw the exception only if selected to do so.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the composed message. When StopOnError is
                        // not Yes, the activity completes normally with Output unset.
                        throw new Exception(exceptionMessage);
                    }
                }
            }
        }
        #endregion
    }
}
