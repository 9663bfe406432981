/*
 * Workflow activity that removes a datastore from one host, given the datastore ID and the host
 * ID, and reports success as a boolean. Execute reads the datastore's host mounts and picks the
 * one whose host reference value equals HostId. It then reads that host's configManager for its
 * datastore system and calls RemoveDatastore on it. Output is true once that call returns and
 * false whenever any step throws. The error is tracked, and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    ///     Removes a datastore from a host; mandatory parameters are connection, DatastoreId and HostId
    /// </summary>
   [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Remove Datastore")]
    [CustomDescriptionAttribute(@"Removes a datastore from a host")]
    [ActivityTreePath(@"Flowster Solutions/Server virtualization/VMware/VMware5x/Datastore")]
    [ShowInToolbox(false)]
    [Designer(typeof(RemoveDatastoreDesigner))]
    public sealed class RemoveDatastore : RALVIDORActivityBase
    {
        public RemoveDatastore()
        { }

        /// <summary>
        ///     VMware Host connection; output from the connect to host activity should be connected here. Mandatory parameter
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName(@"Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// The ID is used as the Value of a Datastore managed object reference, not as a display
        /// name.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName(@"Datastore ID")]
        [Description("Specify the ID of the datastore")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DatastoreId { get; set; }

        /// <summary>
        /// This value must equal, exactly, the reference value of one of the datastore's host
        /// mounts.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName(@"Host ID")]
        [Description("Specify the ID of the host for the datastore")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> HostId { get; set; }
      
        /// <summary>
        /// True after RemoveDatastore returns. It is set false by the outer catch on any failure,
        /// including a blank datastore ID.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName(@"Output Status")]
        [Description("Outputs the status of the deletion operation. 'True' if succeeded, otherwise 'False'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var newClient = VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    var rootRef = new ManagedObjectReference();
                    rootRef = newClient.sic.searchIndex;

                    var dataStoreName = DatastoreId.Get(context);
                    // Null, empty or whitespace IDs stop the run before any server call. The outer
                    // catch then sets Output false.
                    if (string.IsNullOrWhiteSpace(dataStoreName)) throw new Exception("The specified Datastore Name is invalid");

                    ManagedObjectReference ds = null;
                    try
                    {
                        ds = new ManagedObjectReference { type = "Datastore", Value = DatastoreId.Get(context) };
                        // The datastore's host property holds one DatastoreHostMount for each host
                        // the datastore is mounted on, and each mount's key is that host's
                        // reference.
                        var hosts = (DatastoreHostMount[])VMware.Classes.VMwareSVC.getObjectProperty(newClient, ds, "host");
                        // The match is a case-sensitive Equals on the reference value. The first
                        // matching mount is used, and no match gives null.
                        var hostRef = hosts.Where(x => x.key.Value.Equals(HostId.Get(context))).Select(y => y.key).FirstOrDefault();
                        if (hostRef == null) throw new Exception("The specified Host is not linked to the datastore");

                        // RemoveDatastore must be called on the host's datastore system, which is
                        // taken from its configManager.
                        var hsd = ((HostConfigManager)VMware.Classes.VMwareSVC.getObjectProperty(newClient, hostRef, "configManager")).datastoreSystem;
                        newClient.service.RemoveDatastore(hsd, ds);
                    }
                    catch (Exception r)
                    {
                        // The inner catch tracks a short message and rethrows with the cause on a
                        // new line. The outer catch then tracks a second, longer message for the
                        // same failure.
                        TrackData("", "The specified Datastore could not be deleted.", context);
                        throw new Exception("The specified Datastore could not be deleted. " + Environment.NewLine + r.Message) ;
                    }

                    // Reached only when RemoveDatastore returned without throwing.
                    Output.Set(context, true);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData(@"Output", @"The datastore has been deleted", context);         

                    //close connection if is not persistant
                    VMware.Classes.Utils.CloseConnection(connection.Get(context), newClient);

                }
                catch (Exception e)
                {
                    // Output is set false first, so every failure path, validation or server-side,
                    // ends with a false status before the error is tracked.
                    Output.Set(context, false);
                    var s = @"An error has occurred. The error is """ + e.Message + @"""";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        s += "\nAdditional error info: \"" + e.InnerException + "\"";
                    TrackData(@"", s, context);
                    // With StopOnError off, the error is only tracked and the workflow continues
                    // with Output false.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(s);
                }
            }
        }
    }
}
