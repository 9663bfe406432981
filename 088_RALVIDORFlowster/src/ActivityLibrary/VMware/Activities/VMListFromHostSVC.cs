/*
 * Lists the non-template virtual machines on one VMware host as workflow output, and runs only
 * when the activity's Enabled setting is "Yes". Execute first turns the connection argument into a
 * Connect object, then locates the host either by HostID or by looking up its IP through the
 * search index. It reads the host's "vm" property and keeps each VirtualMachine reference whose
 * config.template is false. Each kept VM becomes a two-element row of name and ID, written to
 * Output with its count in OutputRows and echoed to the track window. Errors are tracked and are
 * rethrown only when StopOnError is "Yes".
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
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using VimApi25;
using System.Web;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM List from Host")]
    [CustomDescription("Lists all virtual machines on a specified Host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMListFromHostSVCDesigner))]
    public sealed class VMListFromHostSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Parameterless constructor; the activity sets no defaults of its own beyond those of the
        /// base class.
        /// </summary>
        public VMListFromHostSVC()
            : base()
        {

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
        /// Host IP
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters"), DisplayName("Host IP"), Description("Enter IP of Host where you want to search for CynoTec"), Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location
        { get; set; }

        /// <summary>
        /// Host ID
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters"), DisplayName("HostID"), Description("Specify the ID of the host where you want to search. If you enter a value for this parameter, the 'Host IP' parameter is ignored"), Browsable(true), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationID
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

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string setting compared against the text of YesNo.Yes, so any other
            // value skips the whole body and leaves both outputs unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            { //execute if Enabled=="Yes"

                try
                {
                    DateTime startTime = DateTime.Now;

                    // Resolves the bound connection object into the Connect instance whose search
                    // index and service are used below; the same pair is handed back to
                    // CloseConnection at the end.
                    Classes.VMwareSVC.Connect c = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));


                    // Each row is {VM name, VM managed-object ID}, for example {"web01", "vm-42"}.
                    Collection<Collection<string>> listCynoTecByHost = new Collection<Collection<string>>();
                    VimApi25.ManagedObjectReference searcher = new VimApi25.ManagedObjectReference();
                    VimApi25.ManagedObjectReference moref = new VimApi25.ManagedObjectReference();
                    // The reference created just above is replaced here; only the search index
                    // from the connection is used as the searcher.
                    searcher = c.sic.searchIndex;

                    // A non-empty HostID takes priority: the reference is built directly as a
                    // HostSystem with that ID, and Host IP is not read at all.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        moref.type = "HostSystem";
                        moref.Value = LocationID.Get(context);
                    }
                    else
                    {
                        // With neither HostID nor Host IP given there is nothing to look up, so
                        // the activity fails straight away with the same message as an unknown
                        // location.
                        if (Location.Get(context) == null || Location.Get(context) == string.Empty)
                        {
                            throw new Exception("The specified location is invalid or it was not found.");
                        }
                        else
                        {
                            // Asks the search index for the host by IP; the final false argument
                            // of FindByIp selects a host rather than a virtual machine, and a null
                            // result means no host has that IP.
                            moref = c.service.FindByIp(searcher, null, Location.Get(context), false);
                        }
                    }

                    // Only the IP lookup can produce null here; a reference built from HostID is
                    // passed on unchecked and fails later if the ID is wrong.
                    if (moref == null)
                    {
                        TrackData("", "The specified location was not found"
                                             , context);
                        throw new Exception("The specified location is invalid or it was not found."); 
                    }
                    
                    // The host's "vm" property is cast to an array of references, so a result of
                    // any other type throws an InvalidCastException that the catch below reports.
                    ManagedObjectReference[] listCynoTec = (ManagedObjectReference[])(VMwareSVC.getObjectProperty(c, moref, "vm"));
                    for (int i = 0; i < listCynoTec.Length; i++)
                    {
                        // Skips any reference in the list whose type is not VirtualMachine.
                        if (listCynoTec[i].type == "VirtualMachine")
                        {
                            // Both properties are fetched in one call and come back in the order
                            // requested: index 0 is the name and index 1 is the template flag.
                            object[] objVM = VMwareSVC.getProperties(c, listCynoTec[i], new string[] { "config.name" , "config.template" });
                            // The flag is compared as lower-cased text, so only VMs whose template
                            // flag prints as "false" are kept and templates are dropped.
                            if (objVM[1].ToString().ToLower() == "false") //filtreaza template-uri
                            {
                                listCynoTecByHost.Add(new Collection<string>() { objVM[0].ToString(), listCynoTec[i].Value.ToString() });
                            }
                        }
                    }//end for

                    // The count and the collection are set from the same list, so OutputRows
                    // always equals the number of rows in Output.
                    OutputRows.Set(context, listCynoTecByHost.Count);
                    Output.Set(context, listCynoTecByHost);

                    // Every row is echoed to the track window whatever the TrackOutputs setting
                    // is; the per-cell dump below is extra.
                    foreach (Collection<string> collData in listCynoTecByHost)
                    {
                        TrackData("", "vm: " + collData[0] + " | " + collData[1], context); //sends messages to track window
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output Rows Count", OutputRows.Get(context).ToString(), context); //sends messages to track window
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Reads the collection back from the context and prints one separator per
                        // row followed by each cell, labelled Output[row][column].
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
                    // Elapsed time is taken from the Seconds and Milliseconds components of the
                    // TimeSpan, so 2 s 350 ms is reported as 2.35.
                    double dif = ((finishTime - startTime).Milliseconds / 1000d) + (finishTime - startTime).Seconds;
                    TrackData("", "benchmark: " + dif.ToString() + " seconds", context);


                    // The connection is closed here, on the success path, after all outputs and
                    // tracking are done.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), c);

                }
                catch (Exception myEX)
                {
                    // Builds one message from the exception and, when present, the full text of
                    // its inner exception, so nested remote errors are visible in the track
                    // window.
                    string messageErr = "An error has occurred. The error is \"" + myEX.Message.ToString() + "\"";
                    if (myEX.InnerException != null && myEX.InnerException.ToString().Length > 0)
                        messageErr = messageErr + "\nAdditional error info: \"" + myEX.InnerException.ToString() + "\"";
                    TrackData("", messageErr, context);

                    // When StopOnError is not "Yes" the error is only tracked and the workflow
                    // continues, with Output and OutputRows possibly never set.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(messageErr);
                    }
                }
            }
        }//end protected override void Execute execution
    }//end class definition
}
