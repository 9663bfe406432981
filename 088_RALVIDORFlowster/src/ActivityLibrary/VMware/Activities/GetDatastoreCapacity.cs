/*
 * Reports the total and free space of one datastore in megabytes, plus the free share as a
 * percentage. Execute builds a Datastore reference straight from the DatastoreID input and reads
 * its summary property through VMwareSVC.getObjectProperty. It then converts the byte counts and
 * sets all three float outputs. It runs only when Enabled is "Yes", and failures are tracked and
 * rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities.Debugger;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.ServiceModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Datastore Capacity")]
    [CustomDescription("Retrieves the capacity available on a specific data store")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Datastore")]
    [ShowInToolbox(false)]
    [Designer(typeof(GetDatastoreCapacityDesigner))]
    public sealed class GetDatastoreCapacity : RALVIDORActivityBase
    {
        #region Activity Parameters

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Server-side datastore ID, such as the value CreateDatastore writes to its Output; it is
        /// used without any lookup or check before the summary is read.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Datastore ID")]
        [Description("The ID of the data store for which to retrieve the capacity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> DatastoreID { get; set; }

        #endregion

        #region Outputs

        /// <summary>
        /// Megabytes, derived from the summary's capacity in bytes.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Capacity")]
        [Description("Outputs the total capacity of the data store")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<float> OutputCapacity { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Free Space")]
        [Description("Outputs the total amount of available space")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<float> OutputFreeSpace { get; set; }

        /// <summary>
        /// Expressed on a 0 to 100 scale rather than 0 to 1.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Percent Free")]
        [Description("Outputs the amount of available space as a percentage of the available capacity")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<float> OutputPercentFree { get; set; }

        #endregion

        /// <summary>
        /// This is the main method that will be invoked at runtime.
        /// </summary>
        /// <param name="context">NativeActivityContext from which we can extract values and handles (for bookmarking)</param> 
        protected override void Execute(NativeActivityContext context)
        {
            //If the activity is enabled for execution
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                // Reading the summary, the conversions and setting the outputs all happen inside
                // this try, so any failure among them reaches the catch handling.
                try
                {
                    // establish a connection to the host
                    VMwareSVC.Connect cnh = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    // The type must be "Datastore" so the server reads the value as a datastore
                    // ID; no search index is needed because the ID is given.
                    ManagedObjectReference mor_datastore = new ManagedObjectReference();
                    mor_datastore.type = "Datastore";
                    mor_datastore.Value = this.DatastoreID.Get(context);

                    // The summary carries the capacity and free space as byte counts.
                    DatastoreSummary ds = VMwareSVC.getObjectProperty(cnh, mor_datastore, "summary") as DatastoreSummary;

                    // Dividing by 1024 * 1024 = 1,048,576 turns bytes into megabytes; e.g.
                    // 134,217,728,000 free bytes gives 128,000 MB.
                    float availableMB = ds.freeSpace / (1024 * 1024);
                    float capacityMB = ds.capacity / (1024 * 1024);
                    // Free megabytes over total megabytes, times 100; e.g. 128,000 MB free of
                    // 512,000 MB gives 25.
                    float percentFree = ((float)availableMB / (float)capacityMB) * 100;

                    // Send the outputs

                    this.OutputCapacity.Set(context, capacityMB);
                    this.OutputFreeSpace.Set(context, availableMB);
                    this.OutputPercentFree.Set(context, percentFree);

                    // float.ToString() follows the current culture, so the tracked numbers may use
                    // a comma as the decimal separator.
                    if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Capacity", capacityMB.ToString(), context);
                        this.TrackData("FreeSpace", availableMB.ToString(), context);
                        this.TrackData("PercentFree", percentFree.ToString(), context);
                    }

                    // Skipped when any step above throws, because control goes straight to the
                    // catch block.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), cnh);
                }
                catch (Exception ex)
                {
                    //This will grab the message from the exception that was thrown down above

                    string exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Appends the inner exception's full text, stack trace included, when one
                    // exists.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Tracked on every failure, whether or not it is rethrown.
                    this.TrackData("", exceptionMessage, context);

                    //If this activity was told to stop on errors then the message will be re-thrown back 
                    //out to your application/program in the form of an exception.
                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only the composed message travels with the new exception; the original
                        // is not attached.
                        throw new Exception(exceptionMessage);
                    }
                }
            }
        }
    }


}
