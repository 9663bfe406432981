/*
 * Workflow activity that reads a datastore's summary by its ID and reports total capacity, free
 * space and percent free as floats. Execute builds a Datastore-typed ManagedObjectReference from
 * DatastoreID and fetches the view through the session from PersistanceConnectionCheck. It then
 * converts both byte counts to MiB, derives the percentage, sets the three outputs and closes the
 * connection. Errors follow the shared pattern: the message is tracked, then rethrown only when
 * StopOnError is Yes.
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
    #region class GetDatastoreCapacity
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Datastore Capacity")]
    [CustomDescription("Retrieves the capacity available on a specific data store")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Datastore")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetDatastoreCapacityDesigner))]

    public sealed class GetDatastoreCapacity : RALVIDORActivityBase
    {
        #region Constructors
        public GetDatastoreCapacity()
        {

        }

        #endregion

        #region Properties
        #region Input

        /// <summary>
        /// Connection object from an earlier connect activity. It is given to
        /// PersistanceConnectionCheck for the session and to CloseConnection after the outputs are
        /// set.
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
        /// Not marked RequiredArgument and never checked for emptiness. The value is used unchanged
        /// as the reference value, which matches the MoRef string that GetDatastore writes to its
        /// Output.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Datastore ID")]
        [Description("The ID of the data store for which to retrieve the capacity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public InArgument<string> DatastoreID { get; set; }


        #endregion
        #region Output
        /// <summary>
        /// Total capacity in whole MiB.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Capacity")]
        [Description(@"Outputs the total capacity of the data store")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<float> OutputCapacity { get; set; }


        /// <summary>
        /// Free space in whole MiB.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Free Space")]
        [Description(@"Outputs the total amount of available space")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<float> OutputFreeSpace { get; set; }
        
        
        /// <summary>
        /// Percentage from 0 to 100, computed from the two already truncated MiB values.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Percent Free")]
        [Description(@"Outputs the amount of available space as a percentage of the available capacity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<float> OutputPercentFree { get; set; }
        #endregion
        #endregion

        #region Methods
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                
                try
                {
                    VMwareSVC.Connect svc = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                   
                    // A reference built locally from a type and a value, with no search, so the ID
                    // must already be a datastore MoRef value.
                    ManagedObjectReference dataStoreRef = new ManagedObjectReference(); dataStoreRef.Type = "Datastore"; dataStoreRef.Value = DatastoreID.Get(context);
                    // Only Summary is read from the fetched view. Its FreeSpace and Capacity are
                    // byte counts.
                    DatastoreSummary dStore = ((Datastore)svc.client.GetView(dataStoreRef, null)).Summary;

                    // Both byte counts are integral, so dividing by 1048576 (1024 * 1024) is
                    // integer division and drops the remainder before the float conversion. For
                    // example, 1,610,612,736 bytes becomes 1536, and 1,572,864 bytes becomes 1.
                    float freeSpace = dStore.FreeSpace / 1048576;
                    float capacity = dStore.Capacity / 1048576;
                    // Float division: 512 MiB free of 2048 MiB gives 512 / 2048 * 100 = 25. A
                    // capacity of 0 gives 0 / 0, which is NaN for float and does not throw.
                    float freePercent = (freeSpace / capacity) * 100;

                    OutputCapacity.Set(context, capacity);
                    OutputFreeSpace.Set(context, freeSpace);
                    OutputPercentFree.Set(context, freePercent);

                    // Values are tracked with the default float ToString, so their formatting
                    // follows the current culture.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Capacity", capacity.ToString(), context);
                        TrackData("FreeSpace", freeSpace.ToString(), context);
                        TrackData("PercentFree", freePercent.ToString(), context);
                    }

                    // Reached only after all three outputs have been set.
                    Classes.Utils.CloseConnection(connection.Get(context), svc);
                }
                catch (Exception e)
                {
                    // Same error text as the other datastore activities: the message, plus the
                    // inner exception's full text when present.
                    string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData(CommonStrings.EMPTYSTRING, message, context);

                    // When StopOnError is not Yes, the error is only tracked and the outputs keep
                    // whatever was set before the failure.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }
        #endregion
    }
    #endregion class GetDatastoreCapacity
}
