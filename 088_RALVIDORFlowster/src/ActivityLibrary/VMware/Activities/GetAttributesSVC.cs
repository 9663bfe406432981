/*
 * Reads a comma-separated list of properties from one VMware managed object through the vSphere
 * property collector. It exposes them as name/value rows, their count, and the value of one chosen
 * property. Execute parses the inputs into a ManagedObjectReference and an array of trimmed
 * property names, and getProperties queries the server and returns values aligned by index with
 * that array. Diagnostic messages from getProperties are collected in _trackingQueue and emitted
 * by FlushQueue once the query returns, while Execute tracks its own messages directly through the
 * private TrackData. Errors are caught and tracked, and are rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using VimApi25;
using System.Collections.Generic;
using static RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.VMwareSVC;
using System.Activities.Tracking;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [DisplayName("Get Attributes")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.VMware.Designers.GetAttributesSVCDesigner))]
    [CustomDescription("Retrieves a list of all the Attributes of the specified object (Virtual machine, Folder, ..)")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    public sealed class GetAttributesSVC : RALVIDORActivityBase
    {
        #region Properties
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Execute splits this on commas and trims each part, so "name, config" becomes the names
        /// name and config; the output rows keep this order.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Attributes to be retrieved")]
        [Description("Enter a list of comma separated attributes you want to retrieve (example: \"name,config\")")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> attributes { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Selected Attribute")]
        [Description("Specify a single attribute to be retrieved from the list of attributes in parameter 'Attributes to be retrieved' to be stored in the output parameter 'Output Attribute' (example: \"config\")")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> selectedAttribute { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Object ID")]
        [Description("Specify the ID of the Object for which you want to retrieve the Attributes")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ObjectID { get; set; }

        
        /// <summary>
        /// Used as the reference type exactly as entered; unlike the annotations activity, display
        /// names such as VMHost are not translated here.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Object type")]
        [Description("Specify the type of the Object (Folder, VirtualMachine, ..)")]
        [Browsable(true)]
        [Editor(typeof(VMObjectTypeEditor), typeof(ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> VMObjectType { get; set; }
        #endregion


        #region Properties

        #region Output Properties
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of Attributes (name and value)." +
            "To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bound to this parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("Output Rows Count")]
        [Description("Output Rows Count")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputRows { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Attribute")]
        [Description("Outputs the selected attribute value")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> outputSingleAttribute { get; set; }

        #endregion

        #endregion

        /// <summary>
        /// Holds records built by AddTrackingToQueue while getProperties runs without an activity
        /// context; FlushQueue emits them and empties the list.
        /// </summary>
        List<CustomTrackingRecord> _trackingQueue = new List<CustomTrackingRecord>();

        public GetAttributesSVC()
            : base()
        {
            // Defaults to the VirtualMachine enum name, which matches the literal Execute checks
            // before reformatting the ID.
            this.VMObjectType = VMObjectTypeEditor.VMObjectType.VirtualMachine.ToString();
        }

        /// <summary>
        /// Calls to TrackData inside this class resolve to this method; it emits one custom
        /// tracking record named "*" whose data holds the message under an empty key.
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord record = new CustomTrackingRecord("*")
            {
                Data =
                {
                    {"", data}
                }
            };

            context.Track(record);
        }

        /// <summary>
        /// Builds the same record shape as TrackData but defers it, because getProperties receives
        /// no context to track with.
        /// </summary>
        private void AddTrackingToQueue(string title, string data)
        {
            CustomTrackingRecord record = new CustomTrackingRecord("*")
            {
                Data =
                { {"", data }
                }
            };

            _trackingQueue.Add(record);
        }

        /// <summary>
        /// Tracks the queued records in insertion order, then clears the list so that none is
        /// emitted twice.
        /// </summary>
        private void FlushQueue(NativeActivityContext context)
        {
            foreach (CustomTrackingRecord record in _trackingQueue)
                context.Track(record);

            _trackingQueue.Clear();
        }


        /// <summary>
        /// Builds a filter with one PropertySpec for the object's type and requested paths and one
        /// ObjectSpec for the object itself. It then calls RetrieveProperties on the property
        /// collector taken from the ServiceInstance's service content. The result has one slot per
        /// requested name, in the same order, and each returned DynamicProperty is copied into
        /// every slot whose name equals it. Names the server does not return leave their slot null.
        /// </summary>
        public Object[] getProperties(Connect connObj,
            ManagedObjectReference moRef,
            String[] properties)
        {
            PropertySpec ps = new PropertySpec();
            ps.type = moRef.type;
            ps.pathSet = properties;

            ObjectSpec os = new ObjectSpec();
            os.obj = moRef;

            PropertyFilterSpec pfs = new PropertyFilterSpec();
            pfs.propSet = new PropertySpec[] { ps };
            pfs.objectSet = new ObjectSpec[] { os };

            ManagedObjectReference propCollectorRef;
            ManagedObjectReference rootRef;
            ServiceContent servContent;


            // ServiceInstance is the fixed root object of the vSphere API and is used here only to
            // reach the property collector.
            rootRef = new ManagedObjectReference();
            rootRef.type = "ServiceInstance";
            rootRef.Value = "ServiceInstance";

            // Each stage queues a progress message; these reach the tracking context only when
            // Execute calls FlushQueue.
            AddTrackingToQueue("", " VMwareSVC getProperties - init complete");

            servContent = connObj.service.RetrieveServiceContent(rootRef);
            AddTrackingToQueue("", " VMwareSVC getProperties - service content retrieved: " + servContent.about.fullName);

            propCollectorRef = servContent.propertyCollector;

            ObjectContent[] objContent = new ObjectContent[0];
            objContent = connObj.service.RetrieveProperties(propCollectorRef, new PropertyFilterSpec[] { pfs });
            AddTrackingToQueue("", " VMwareSVC getProperties - properties retrieved with API call");

            object[] propertiesReturn = new object[properties.Length];

            AddTrackingToQueue("", " VMwareSVC getProperties - building return - " + properties.Length.ToString() + " objects");

            // iterate to fill propertiesReturn
            if (objContent != null)
            {
                for (int i = 0; i < objContent.Length; i++)
                {
                    DynamicProperty[] dp = objContent[i].propSet;

                    if (dp != null)
                    {
                        for (int j = 0; j < dp.Length; j++)
                        {
                            DynamicProperty prop = dp[j];
                            // Example: for the names [name, config], a returned property named
                            // config fills index 1; a name requested twice fills both of its
                            // indexes.
                            for (int k = 0; k < propertiesReturn.Length; k++)
                            {
                                // String.Equals is ordinal and case-sensitive, so each requested
                                // name must match the server's property path exactly.
                                if (properties[k].Equals(prop.name))
                                {
                                    propertiesReturn[k] = prop.val;
                                }
                            }
                        }
                    }
                }
            }

            AddTrackingToQueue("", " VMwareSVC getProperties - done.");

            return propertiesReturn;
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime timeStart = DateTime.Now;
                    Connect conn = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    Collection<Collection<string>> outputCollection = new Collection<Collection<string>>();
                    ManagedObjectReference vm = new ManagedObjectReference();

                    vm.type = this.VMObjectType.Get(context);
                    // Only VirtualMachine IDs go through getVMidFromCustomString; IDs for every
                    // other type are used as entered.
                    if (vm.type == "VirtualMachine")
                        vm.Value = VMwareSVC.getVMidFromCustomString(this.ObjectID.Get(context));
                    else
                        vm.Value = this.ObjectID.Get(context);

                    // An empty ID or type stops the run here; the exception is reported by the
                    // catch block.
                    if (vm.Value == null || vm.Value == String.Empty || vm.type == null || vm.type == String.Empty)
                    {
                        throw new Exception("The specified Object is invalid.");
                    }


                    TrackData("", "Retrieving attributes for VM '" + vm.Value.ToString() + "'", context);
                    // An empty input gives one empty name, because Split returns the whole string
                    // as a single element when no comma is found.
                    string[] arrAtributes = attributes.Get(context).Split(',');
                    for (int i = 0; i < arrAtributes.Length; i++)
                        arrAtributes[i] = arrAtributes[i].TrimStart().TrimEnd();

                    // props is aligned with arrAtributes by index, and the row-building loop below
                    // relies on that alignment.
                    Object[] props = getProperties(conn, vm, arrAtributes);

                    // Queued messages from getProperties are tracked only at this point, after the
                    // query has returned.
                    FlushQueue(context);

                    TrackData("", "Properties retrieved, building Output..", context);
                    for (int i = 0; i < arrAtributes.Length; i++)
                    {
                        // If the server did not return a name, its slot in props is null, so
                        // ToString throws and the catch block reports the error instead of
                        // producing a row.
                        outputCollection.Add(new Collection<string>() { arrAtributes[i], props[i].ToString() });
                    }

                    this.OutputRows.Set(context, outputCollection.Count);

                    foreach (Collection<string> coll in outputCollection)
                    {
                        // Exact, case-sensitive match on the trimmed name, and the first match
                        // wins; this output is not cleared beforehand, so with no match it is
                        // never set during this run.
                        if (coll[0] == selectedAttribute.Get(context))
                        {
                            this.outputSingleAttribute.Set(context, coll[1]);
                            break;
                        }
                    }

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Selected Attribute", this.outputSingleAttribute.Get(context), context);
                    }
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Output Rows Count", this.OutputRows.Get(context).ToString(), context);
                    }
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        for (int row = 0; row < outputCollection.Count; row++)
                        {
                            this.TrackData("", "***************************************", context);
                            for (int col = 0; col < outputCollection[row].Count; col++)
                            {
                                this.TrackData("Output[" + row + "][" + col + "]", outputCollection[row][col], context);
                            }
                        }
                    }

                    DateTime timeStop = DateTime.Now;
                    // Combines only the Seconds and Milliseconds components of the elapsed span; 2
                    // s 40 ms gives 2 + 0.04 = 2.04.
                    Double benchmarkspan = (timeStop - timeStart).Milliseconds / 1000d + (timeStop - timeStart).Seconds;
                    this.TrackData("", "benchmark: " + benchmarkspan + " seconds", context);



                    // Output is assigned only after all tracking is done, so an exception earlier
                    // in the try block leaves it unset.
                    this.Output.Set(context, outputCollection);
                   
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), conn);
                }
                catch (Exception ex)
                {
                    // Failures from validation, from the server calls, and from missing property
                    // values all arrive here; the message quotes the exception text and, when
                    // present, the inner exception's full string.
                    String err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        err += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    this.TrackData("", err, context);

                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // continues.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(err);

                }
            }
        }
    }

}
