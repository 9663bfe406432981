/*
 * Workflow activity that turns a datastore name, looked up inside a named datacenter, into the
 * datastore's managed object ID string. Execute does work only when Enabled is Yes. It takes a
 * session from the connection input through PersistanceConnectionCheck, rejects empty names,
 * resolves the datacenter by path, asks VMWareRepo for the datastore under that datacenter, writes
 * ds.MoRef.Value to Output, and then calls Utils.CloseConnection. Every failure ends in the one
 * outer catch, which tracks a message and rethrows only when StopOnError is Yes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Properties;
using System.Activities;
using System.Net.Http;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    #region class GetDatastore
    /// <summary>
    /// Sealed toolbox activity. It relies on Enabled, TrackOutputs, StopOnError and TrackData, none
    /// of which this class declares.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Datastore")]
    [CustomDescription("Returns the specified Datastore ID")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Datastore")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMGetDatastoreDesigner))]

    public sealed class GetDatastore : RALVIDORActivityBase
    {
        #region Constructors
        public GetDatastore()
        {

        }
        
        #endregion
        
        #region Properties
        #region Input
        
        /// <summary>
        /// Untyped connection object. Execute passes the same value to PersistanceConnectionCheck
        /// to get the session and later to CloseConnection.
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
        

		/// <summary>
		/// Passed to VMWareRepo.getDatastoreFromName together with the datacenter reference. A null
		/// or empty value makes Execute throw before any server lookup.
		/// </summary>
		[DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Datastore Name")]
        [Description("Enter the Name of the Datastore")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public InArgument<string> DatastoreName { get; set; }


        /// <summary>
        /// Used as a path for findManagedObjectReferenceByPath. A null or empty value throws before
        /// the datastore name is checked.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Datacenter Name")]
        [Description("Enter the Name of the Datacenter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public InArgument<string> DatacenterName { get; set; }
        #endregion
        #region Output
        /// <summary>
        /// Receives the datastore's MoRef value, the same form of ID that GetDatastoreCapacity
        /// takes as DatastoreID. It is written only on the success path.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description(@"Outputs the resulting data store ID. If the data store is not found, value is empty")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public OutArgument<string> Output { get; set; }
        #endregion
        #endregion

        #region Methods
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                VMwareSVC.Connect svc = null;
                try
                {
                    // Start time for the benchmark line that is traced once Output has been set.
                    DateTime tic = DateTime.Now;
                    svc = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference rootRef = new ManagedObjectReference();
                    rootRef = svc.sic.SearchIndex;
                    string dataCenter = DatacenterName.Get(context);
                    string dataStore = DatastoreName.Get(context);

                    // These checks run after the session has been obtained, so a bad connection
                    // value fails before an empty name does.
                    if (string.IsNullOrEmpty(dataCenter))
                    {
                        throw new Exception("The specified Datacenter Name is invalid");
                    }
                    if (string.IsNullOrEmpty(dataStore))
                    {
                        throw new Exception("The specified Datastore Name is invalid");
                    }
                    Datastore ds = null;
                    // Any exception from the three lookups is swallowed and leaves ds null. An
                    // unknown datacenter, a server error or an unknown datastore therefore all
                    // reach the same not-found error below.
                    try
                    {
                        ManagedObjectReference datacenterRef = VMwareSVC.findManagedObjectReferenceByPath(svc.client, dataCenter);
                        Datacenter myFolder = (Datacenter)svc.client.GetView(datacenterRef, null);
                        ds = VMWareRepo.getDatastoreFromName(svc, dataStore, datacenterRef);
                    }
                    catch
                    {
                    }

                    // The not-found text is tracked here and then tracked again, wrapped in the
                    // error message, by the outer catch.
                    if (ds == null)
                    {
                        TrackData(CommonStrings.EMPTYSTRING, "The specified Datastore was not found.", context);
                        throw new Exception("The specified Datastore was not found.");
                    }

                    Output.Set(context, ds.MoRef.Value);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", ds.MoRef.Value, context);
                    }

                    DateTime toc = DateTime.Now;
                    // Adds the Seconds and Milliseconds components of the span. For a 1.25 s call
                    // that is 250 / 1000.0 + 1 = 1.25.
                    double elapsed = (toc - tic).Milliseconds / 1000.0 + (toc - tic).Seconds;
                    TrackData(CommonStrings.EMPTYSTRING, "benchmark: " + elapsed + " seconds", context);

                    // Reached only when every earlier step succeeded.
                    Classes.Utils.CloseConnection(connection.Get(context), svc);
                }
                catch (Exception e)
                {
                    // Builds a single string from the exception message. When there is an inner
                    // exception, its full ToString text is appended on a new line.
                    string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData(CommonStrings.EMPTYSTRING, message, context);

                    // When StopOnError is not Yes, the activity completes normally after tracking
                    // the error, and Output is left unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }
        #endregion
    }
    #endregion class GetDatastore
}
