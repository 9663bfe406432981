/*
 * Lists the names of the datastores attached to one vSphere managed object, given by type and ID,
 * and returns them as a Collection<string>. The object type string is used as the managed object
 * reference type as it stands. The fetched view is read through dynamic, so any view that has a
 * Datastore property works. Each datastore then needs its own GetView to read its name. The run is
 * timed and a benchmark line is always tracked.
 */
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using System.Activities.Presentation.PropertyEditing;
using VMware.Vim;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List data stores")]
    [CustomDescriptionAttribute("Lists all the Datastores from the specified Object")]  
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/Datastore")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(VMListDatastoresDesigner))]


    public sealed class ListDatastores : RALVIDORActivityBase
    {
        public ListDatastores()
        {
            // Datacenter is the default type; the string goes straight into the reference Type, so
            // it must match a vSphere managed object type name.
            ObjectType = DatastoreParentTypeEditor.DatastoreParentType.Datacenter.ToString();
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        public InArgument<object> connection { get; set; }


        /// <summary>
        /// Not a required argument, because the constructor already fills it with Datacenter.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Object type")]
        [Description("Specify the type of the Object to retrieve the datastores for")]
        [Editor(typeof(DatastoreParentTypeEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDownAttribute(true)]
        public InArgument<string> ObjectType { get; set; }


        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Object ID")]
        [Description("Specify the ID of the selected object type")]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ObjectID { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of existing Datastore names")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]

        public OutArgument<Collection<string>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime timestart = DateTime.Now;
                    Classes.VMwareSVC.Connect vmclient;
                    vmclient = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // Checked after the client is obtained; a blank or whitespace ID stops here
                    // with an error instead of reaching GetView.
                    if (string.IsNullOrWhiteSpace(ObjectID.Get(context)))
                        throw new Exception("Please specify a valid ID for the object of the type selected");

        
                    ManagedObjectReference mo = new ManagedObjectReference();
                    

                    mo.Type = ObjectType.Get(context);
                    mo.Value = ObjectID.Get(context);


                    // dynamic is used because the view type depends on ObjectType; a view without
                    // a Datastore property fails only at runtime, and the catch below handles
                    // that.
                    dynamic dcMor = vmclient.client.GetView(mo, null);

                    var tempDatastores = dcMor.Datastore;


                    Collection<string> datastores = new Collection<string>();

                    // Each datastore costs one server round trip, and the names keep the order the
                    // server returned them in.
                    foreach (var datastore in tempDatastores)
                    {
                        VMware.Vim.Datastore ds = (Datastore)vmclient.client.GetView(datastore, null);

                        datastores.Add(ds.Name);

                    }

                    
                      // Output is set before tracking, so it holds the full list even if a later
                      // tracking call fails.
                      Output.Set(context, datastores);

               

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "***************************************", context);

                        // With TrackOutputs on, each name is tracked on its own line between two
                        // separator lines.
                        for (int i = 0; i < datastores.Count; i++)
                        {                            
                            TrackData("", datastores[i].ToString(), context);
                        }
                       
                        TrackData("", "***************************************", context);
                    }

                    DateTime timeend = DateTime.Now;

                    // Measured from just after the try starts to just before CloseConnection, so
                    // closing is not counted; a start of 10:00:00.0 and an end of 10:00:02.5 gives
                    // "benchmark: 2.5 seconds".
                    double totaltime = (timeend - timestart).TotalSeconds;

                    TrackData("", "benchmark: " + totaltime.ToString() + " seconds", context);

                    // When connecting using the pipeline there is no need to close the connection so we return to facilitate persistance.
                    // To close a persistance connection please use the Close Connection Activity

                    Classes.Utils.CloseConnection(connection.Get(context), vmclient);
                }

                catch (Exception ex)
                {
                    string errorText = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorText += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";


                    // On failure the benchmark line is skipped, and only the error text is
                    // tracked.
                    TrackData("", errorText, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorText);
                    }
                }
            }
        }
    }
}
