/*
 * Lists virtual machines under a VMware inventory location, optionally recursing into it and
 * filtering by power state. It can also pick out one VM by name and output that VM's ID. Execute
 * turns the connection argument into a Connect object and resolves the location from LocationID
 * and LocationType, or else from an inventory path through the search index. It then passes the
 * location, the recursion flag and the filter to VMwareSVC.getVMList. The resulting rows go to
 * Output and OutputRows and are echoed to the track window. Like the host variant, it runs only
 * when Enabled is "Yes", and it rethrows errors only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.Metadata;
using System.Activities.Presentation.PropertyEditing;
using System.Management.Automation;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using VimApi25;
using System.Web;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM List")]
    [CustomDescription("Lists all virtual machines from the specified location")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMListSVCDesigner))]
    public sealed class VMListSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Sets design-time defaults: an ID lookup is treated as a Folder, recursion stays on
        /// because NoRecursion is "false", and no power-state filtering is applied.
        /// </summary>
        public VMListSVC()
            : base()
        {
            // A plain string is converted implicitly into a literal InArgument, so these defaults
            // are used unless the workflow binds something else.
            this.LocationType = "Folder";
            this.recurse = "false";
            this.VMWareFilter = "All";
        }

        /// <summary>
        /// Connection (required)
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("Connection"), Description("VMware Host connection. The Output from Connect to host activity should be used as Input here"), Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection
        { get; set; }

        /// <summary>
        /// Location where to search
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters"), DisplayName("Location"), Description("Location where you want to search for CynoTec. For example root/folder/subfolder"), Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location
        { get; set; }

        /// <summary>
        /// VMware VM filter
        /// </summary>
        [RequiredArgument]
        [Browsable(true)]
        [Description("Filter vmware results by PowerState")]
        [DisplayName("PowerStateFilter")]
        [Category("Parameters")]
        [Editor(typeof(VMWareFilterStateEditor), typeof(PropertyValueEditor))]
        public string VMWareFilter { get; set; }

        /// <summary>
        /// Location with ID
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters"), DisplayName("LocationByID"), Description("Specify the ID of the folder where you want to search. If you enter a value for this parameter, the 'Location' parameter is ignored"), Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationID
        { get; set; }

        /// <summary>
        /// No Recursion
        /// </summary>
        [DefaultValue("false")]
        [Category("Parameters"), DisplayName("NoRecursion"), Description("Enter \"true\" to indicate that you want to disable the recursive behavior of the command"), Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> recurse
        { get; set; }

        /// <summary>
        /// Location type
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters"), DisplayName("Location type"), Description("Specify the type of the location (ex. 'Folder'). This parameter is used when the 'Location ID' parameter is not empty"), Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationType
        { get; set; }

        /// <summary>
        /// VM name
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("Specify an existing VM name in order to output it's ID")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMName
        { get; set; }

        /// <summary>
        /// Output 
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output VM Id"), Description("Outputs the Id of the specified VM name"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputVMID
        { get; set; }

        /// <summary>
        /// Output 
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output"), Description("Outputs a collection of CynoTec and their IDs.To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bind with this parameter"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output
        { get; set; }

        /// <summary>
        /// Output Rows Count
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output Rows Count"), Description("Outputs Rows Count"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputRows
        { get; set; }

        /// <summary>
        /// Execute resolves the location, fetches the VM list, handles the optional name lookup,
        /// then publishes and tracks the outputs, in that order.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            { //execute if Enabled=="Yes"

                try
                {
                    DateTime startTime = DateTime.Now;

                    // Resolves the bound connection object into the Connect instance used for
                    // lookups; the same pair is later handed back to CloseConnection.
                    Classes.VMwareSVC.Connect c = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    VimApi25.ManagedObjectReference searcher = new VimApi25.ManagedObjectReference();
                    VimApi25.ManagedObjectReference moref = new VimApi25.ManagedObjectReference();
                    // The freshly created searcher is discarded; only the connection's search
                    // index is used.
                    searcher = c.sic.searchIndex;

                    // A non-empty LocationID wins over Location; the reference type comes from
                    // LocationType, which is "Folder" unless changed, so a host or datacenter ID
                    // needs a matching type.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        moref.type = LocationType.Get(context);
                        moref.Value = LocationID.Get(context);
                    }
                    else
                    {
                        // Without either an ID or a path there is nothing to resolve, so the
                        // activity fails with the same message used for an unknown location.
                        if (Location.Get(context) == null || Location.Get(context) == string.Empty)
                        {
                            throw new Exception("The specified location is invalid or it was not found.");
                        }
                        else
                        {
                            // Resolves a path such as root/folder/subfolder through the search
                            // index; a path that matches nothing comes back as null.
                            moref = c.service.FindByInventoryPath(searcher, Location.Get(context));
                        }
                    }

                    // Only the path lookup can return null; a reference built from an ID is used
                    // unchecked and any error surfaces from getVMList.
                    if (moref == null)
                    {
                        TrackData("", "The specified location was not found"
                                             , context);
                        throw new Exception("The specified location is invalid or it was not found."); 
                    }
                    TrackData("", "Location: " + moref.type.ToString() + "-" + moref.Value.ToString(), context);
                    // The NoRecursion text is parsed case-insensitively and negated, so "true"
                    // gives non-recursive listing and "false" or an unset value gives recursion;
                    // any other text throws a FormatException that the catch reports.
                    TrackData("", "Recurse: " + (!Convert.ToBoolean(recurse.Get(context))).ToString(), context);

                    // Retrieves the VM rows for the resolved location; a null filter falls back to
                    // "All".
                    Collection<Collection<string>> listCynoTecByHost = VMwareSVC.getVMList(c, moref, !Convert.ToBoolean(recurse.Get(context)), false, VMWareFilter ?? "All");

                    // check if vmname should outputed
                    if (!string.IsNullOrWhiteSpace(VMName.Get(context)))
                    {
                        // locate specified vm by its name
                        Collection<string> SpecifiedVM =
                            listCynoTecByHost.FirstOrDefault(x => x.Any(y => y == VMName.Get(context)));

                        if (SpecifiedVM != null)
                        {
                            // Element 1 of the row is taken as the ID, following the row layout of
                            // name first and ID second that the tracking below also prints.
                            string vmId = SpecifiedVM[1];

                            OutputVMID.Set(context, vmId);

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "***************************************", context); //sends messages to track window
                                TrackData("Output Specified VM Id", vmId, context); //sends messages to track window
                                TrackData("", "***************************************", context); //sends messages to track window
                            }
                        }
                        else
                        {
                            // A name that is not found raises no error; Output VM Id simply stays
                            // unset, and the miss is reported only when TrackOutputs is "Yes".
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "***************************************", context); //sends messages to track window
                                TrackData("Output Specified VM Id", "The specified VM could not be found", context); //sends messages to track window
                                TrackData("", "***************************************", context); //sends messages to track window
                            }
                        }
                    }

                    // Output is set first and OutputRows is read back from it, so the count always
                    // matches the published collection.
                    Output.Set(context, listCynoTecByHost);
                    OutputRows.Set(context, Output.Get(context).Count);

                    // Every row is echoed to the track window whatever the TrackOutputs setting
                    // is; the labelled per-cell dump below appears only when tracking is on.
                    foreach (Collection<string> collData in Output.Get(context))
                    {
                        TrackData("", "vm: " + collData[0] + " | " + collData[1], context); //sends messages to track window
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output Rows Count", OutputRows.Get(context).ToString(), context); //sends messages to track window
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Prints a separator per row followed by each cell labelled
                        // Output[row][column], reading the collection back from the context each
                        // time.
                        for (int i = 0; i < Output.Get(context).Count; i++)
                        {
                            TrackData("", "***************************************", context);

                            for (int j = 0; j < Output.Get(context)[i].Count; j++)
                            {
                                TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", Output.Get(context)[i][j], context); //sends messages to track window
                            }
                        }
                    }
                    DateTime finishTime = DateTime.Now;
                    // Elapsed time is built from the TimeSpan's Seconds and Milliseconds
                    // components, for example 1 s 80 ms gives 1.08.
                    double dif = ((finishTime - startTime).Milliseconds / 1000d) + (finishTime - startTime).Seconds;
                    TrackData("", "benchmark: " + dif.ToString() + " seconds", context);


                    // The connection is closed here on the success path, after everything has been
                    // tracked.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), c);

                }
                catch (Exception myEX)
                {
                    // Combines the exception message with the full text of any inner exception, so
                    // errors from the VMware service calls keep their details.
                    string messageErr = "An error has occurred. The error is \"" + myEX.Message.ToString() + "\"";
                    if (myEX.InnerException != null && myEX.InnerException.ToString().Length > 0)
                        messageErr = messageErr + "\nAdditional error info: \"" + myEX.InnerException.ToString() + "\"";
                    TrackData("", messageErr, context);

                    // With StopOnError not "Yes" the failure is only logged and execution
                    // continues, so the outputs may be left unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(messageErr);
                    }
                }
            }
        }//end protected override void Execute execution
    }//end class definition
}
