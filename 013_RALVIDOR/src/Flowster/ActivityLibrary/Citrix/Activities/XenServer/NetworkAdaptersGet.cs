/*
 * Looks up a virtual machine by name label on a XenServer session and reports its virtual network
 * interfaces as rows of strings. Execute gets a session from the connection object through
 * HelperPersistance, takes the first VM returned for the label, and fetches each interface record
 * to build a row of MAC, device and uuid. When a device number is given, only matching interfaces
 * fill both Output and SelectedProperties, and SelectedMac is set. Otherwise every interface goes
 * into Output. The session is closed afterwards, and errors are tracked and rethrown only when
 * StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using XenAPI;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    /// <summary>
    /// Returns the VM's network adapters in a collection
    /// </summary>
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.report_16x16.png")]
    [DisplayName("Network Adapters Get")]
    [CustomDescription("Gets and returns the network adapters from the specified Virtual Machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [Designer(typeof(GetNetworkAdaptersDesigner))]
    [ShowInToolbox(true)]
    public sealed class NetworkAdaptersGet : RALVIDORActivityBase
    {
        public NetworkAdaptersGet() : base() { }

        /// <summary>
        /// The connection object produced by an earlier connect activity; it is handed to
        /// HelperPersistance both to obtain the Session and, at the end, to close it.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        /// <summary>
        /// Passed to VM.get_by_name_label; when several VMs share the label, only the first
        /// reference in the returned list is inspected.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument()]
        [Category("Parameters")]
        [DisplayName("Virtual Machine")]
        [Description("Enter the Virtual machine name for which you want to retrieve the network adapters list")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> vmName { get; set; }

        /// <summary>
        /// Optional filter; null or empty selects every adapter. Otherwise it is compared by plain
        /// string equality with the adapter's device value, so "0" matches device "0" but "00" does
        /// not.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Device")]
        [Description("Enter Network adapter device number")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> vmNetDevice { get; set; }

        /// <summary>
        /// Each inner collection holds MAC at index 0, device at index 1 and uuid at index 2; the
        /// tracking loop near the end reads the rows by those fixed indexes. With a device filter,
        /// only the matching adapters appear here.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of Network Adapters and their properties: MAC, DEVICE, UUID." +
                     "To use the elements of the collection, use Get Element From Collection activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        /// <summary>
        /// Set only when an adapter matches the Device parameter; if none matches it is never
        /// assigned in this run, and if several matched, the last one written wins.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Selected MAC")]
        [Description("Outputs only the MAC address of the network adapter specified in the 'Device' parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> SelectedMac { get; set; }

        /// <summary>
        /// Holds the same rows as Output for matched adapters; stays an empty collection when no
        /// Device is given or nothing matches.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Selected Properties")]
        [Description("Outputs a Collection of properties of the network adapter specified in the 'Device' parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> SelectedProperties { get; set; }

        /// <summary>
        /// Counts the rows in Output, so with a Device filter it is the number of matches (for
        /// example 1), not the VM's total adapter count.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of returned results")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        /// <summary>
        /// When Enabled is not Yes nothing runs and none of the out arguments are assigned.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Perform an action if the activity is enabled.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // This empty list is replaced by the lookup result below; it only gives the
                    // variable a non-null start.
                    List<XenRef<VM>> cynotec = new List<XenRef<VM>>();

                    Session session = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));

                    Collection<Collection<string>> CollectionOfNetAdaptersProperties = new Collection<Collection<string>>();
                    Collection<Collection<string>> CollectionForSelectedNetAdapterProperties = new Collection<Collection<string>>();

                    // Several CynoTec can share a name label; only the first one returned is used.
                    cynotec = VM.get_by_name_label(session, vmName.Get(context));

                    // A missing VM is only tracked as a message: no exception is raised, no
                    // outputs are set, and execution still reaches the connection close below.
                    if (cynotec.Count < 1)
                    {
                        TrackData("", "Could not find a VM labeled " + vmName.Get(context), context);
                    }
                    else
                    {
                        foreach (XenRef<VIF> netAdapterRecord in VM.get_VIFs(session, cynotec[0]))
                        {
                            // Each VIF reference from get_VIFs costs a separate get_record call to
                            // read MAC, device and uuid.
                            VIF netAdapter = VIF.get_record(session, netAdapterRecord);

                            //Check if the Virtual Machine Network Device is specified
                            if (vmNetDevice.Get(context) != null && vmNetDevice.Get(context) != string.Empty)
                            {
                                // Example: with Device "1" and adapters on devices "0" and "1",
                                // only the device "1" adapter is added, so Output and
                                // SelectedProperties each get one row and OutputCount becomes 1.
                                if (vmNetDevice.Get(context) == netAdapter.device.ToString())
                                {

                                    //Set the output for MAC of the specified NetAdapter
                                    SelectedMac.Set(context, netAdapter.MAC.ToString());
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        TrackData("Selected MAC", netAdapter.MAC.ToString(), context);
                                    }

                                    //Place all properties of the selected NetAdapter in a string collection.
                                    CollectionForSelectedNetAdapterProperties.Add(
                                        new Collection<string>
                                        {
                                            netAdapter.MAC.ToString(),
                                            netAdapter.device.ToString(),
                                            netAdapter.uuid.ToString(),
                                        }
                                    );

                                    //Place the NetAdapter's properties in the output collection.
                                    CollectionOfNetAdaptersProperties.Add(
                                        new Collection<string>
                                        {
                                            netAdapter.MAC.ToString(),
                                            netAdapter.device.ToString(),
                                            netAdapter.uuid.ToString(),
                                        }
                                    );
                                }
                            }
                            else
                            {
                                //Place the NetAdapter's properties in the output collection.
                                CollectionOfNetAdaptersProperties.Add(
                                    new Collection<string>
                                        {
                                            netAdapter.MAC.ToString(),
                                            netAdapter.device.ToString(),
                                            netAdapter.uuid.ToString(),
                                        }
                                );
                            }
                        }

                        //Set Output NetAdapter count
                        OutputCount.Set(context, CollectionOfNetAdaptersProperties.Count);
                        // Each output is assigned first and then, only when TrackOutputs is Yes,
                        // echoed to tracking.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output Count", CollectionOfNetAdaptersProperties.Count.ToString(), context);
                        }


                        //Set Output NetAdapter
                        SelectedProperties.Set(context, CollectionForSelectedNetAdapterProperties);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Emits one separator per selected adapter, followed by one record per
                            // property, labelled with both indexes, e.g. SelectedPropertiesValue
                            // [0][2] for the uuid of the first match.
                            for (int adapterIndex = 0; adapterIndex < CollectionForSelectedNetAdapterProperties.Count; adapterIndex++)
                            {
                                TrackData("", "***************************************", context);
                                for (int propertyIndex = 0; propertyIndex < CollectionForSelectedNetAdapterProperties[adapterIndex].Count; propertyIndex++)
                                {
                                    TrackData("SelectedPropertiesValue [" + adapterIndex + "][" + propertyIndex + "]", CollectionForSelectedNetAdapterProperties[adapterIndex][propertyIndex], context);
                                }
                            }
                        }


                        // Assigned after the other outputs, so the count and selection are already
                        // set by the time the full collection is written.
                        Output.Set(context, CollectionOfNetAdaptersProperties);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            for (int i = 0; i < CollectionOfNetAdaptersProperties.Count; i++)
                            {
                                TrackData("", "***************************************", context);
                                TrackData("Output Mac", CollectionOfNetAdaptersProperties[i][0], context);
                                TrackData("Output Device", CollectionOfNetAdaptersProperties[i][1], context);
                                TrackData("Output UUID", CollectionOfNetAdaptersProperties[i][2], context);
                            }
                        }
                    }

                    // End the connection to the XenServer host 
                    HelperPersistance.CloseConnection(xenSession.Get(context), session);
                }
                catch (Exception exc)
                {
                    // Set the result to the exception error and output to the screen.
                    string toolResult = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";

                    // The inner exception's full ToString text, not just its message, is appended
                    // on a new line.
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    { toolResult = toolResult + "\nAdditional error info: \"" + exc.InnerException.ToString() + "\""; }

                    TrackData("", "Error : " + toolResult, context);
                    // When StopOnError is not Yes the error is only tracked and the workflow
                    // continues; outputs assigned before the failure keep their values and later
                    // ones stay unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(toolResult); }
                }
            }
        }
    }
}
