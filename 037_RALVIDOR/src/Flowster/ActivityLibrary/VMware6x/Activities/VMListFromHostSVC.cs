/*
 * Lists the virtual machines on one VMware host, leaving out templates. Execute picks the host
 * either from a HostSystem ID or by looking up its IP through Classes.VMwareSVC.findByIp, then
 * loads the host view. For each VM reference in the host's Vm list, it fetches the machine and
 * adds a row holding the configured name and the reference value. The rows go to Output and their
 * count to OutputRows, and each row is tracked; when TrackOutputs is set, the count and every cell
 * are tracked as well. Failures, including an unknown host, end in the catch block, which records
 * the error and rethrows only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [CustomDescription("Lists all virtual machines on a specified Host")]
    [Designer(typeof(VMListFromHostSVCDesigner))]
    [DisplayName("VM List from Host")]
    [ShowInToolbox(true)]
    public sealed class VMListFromHostSVC : RALVIDORActivityBase
    {
        //constructor
        public VMListFromHostSVC()
        { }

        //properties
        [Browsable(true)]
        [DefaultValue("")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Category("Parameters"), DisplayName("Connection")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }
        [Browsable(true)]
        [DefaultValue("")]
        [Description("Enter IP of Host where you want to search for CynoTec")]
        [Category("Parameters"), DisplayName("Host IP")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }
        [Browsable(true)]
        [DefaultValue("")]
        [Description("Specify the ID of the host where you want to search. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [Category("Parameters"), DisplayName("HostID")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }
        [Description("Outputs a collection of CynoTec and their IDs.To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bind with this parameter")]
        [Category("Read-Only Output"), DisplayName("Output")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }
        [Description("Outputs Rows Count")]
        [Category("Read-Only Output"), DisplayName("Output Rows Count")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputRows { get; set; }

        //execute function
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                //Tracking
                try
                {
                    DateTime startTime = DateTime.Now;

                    Classes.VMwareSVC.Connect Connection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    Collection<Collection<string>> VMCollection = new Collection<Collection<string>>();

                    ManagedObjectReference finalReference = new ManagedObjectReference();


                    ManagedObjectReference searchindex = Connection.sic.SearchIndex;
                    // A non-empty Host ID wins: the reference is built with its type fixed to
                    // HostSystem and no lookup, and Host IP is ignored.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        finalReference.Type = "HostSystem";
                        finalReference.Value = LocationID.Get(context);
                    }
                    else
                    {
                        // Without an ID the IP is required; null and empty input both stop here.
                        if (Location.Get(context) == null || Location.Get(context) == string.Empty)
                        {
                            throw new Exception("The specified location is invalid or it was not found.");
                        }
                        // Looks the host up by its IP; a null result sends execution to the
                        // not-found branch below.
                        finalReference = Classes.VMwareSVC.findByIp(Connection.client, null, Location.Get(context), false);
                    }
                    // if the requested location is found
                    if (finalReference != null)
                    {
                        // The host view's Vm array holds references to the machines on that host;
                        // each one needs its own GetView call to read its configuration, so the
                        // cost grows with the number of VMs.
                        var folderView = (HostSystem)Connection.client.GetView(finalReference, null);

                        for (int i = 0; i < folderView.Vm.Length; i++)
                        {
                            // Entries whose type is not VirtualMachine are skipped.
                            if (folderView.Vm[i].Type == "VirtualMachine")
                            {
                                var temp = (VirtualMachine)Connection.client.GetView(folderView.Vm[i], null);
                                // Templates are left out, so OutputRows counts only regular VMs; a
                                // host with three VMs and one template yields 3.
                                if (!temp.Config.Template)
                                {
                                    // Each row has two strings: index 0 is the configured VM name
                                    // and index 1 is the reference value, the same kind of ID that
                                    // VMGetSVC outputs.
                                    VMCollection.Add(new Collection<string> { temp.Config.Name, folderView.Vm[i].Value.ToString() });
                                }
                            }
                        }
                        // A host with no VMs still gets an empty collection and a count of 0
                        // rather than a failure.
                        OutputRows.Set(context, VMCollection.Count);
                        Output.Set(context, VMCollection);
                        // These per-VM lines are tracked whatever TrackOutputs says; the blocks
                        // below add the count and per-cell detail only when it is Yes.
                        foreach (Collection<string> vm in VMCollection)
                        {
                            TrackData(string.Empty, $"vm: {vm[0]} | {vm[1]}", context);
                        }

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output Rows Count", OutputRows.Get(context).ToString(), context);
                        }

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Reads Output back from the context within the same execution, so it
                            // sees the collection just set; with two rows this tracks
                            // Output[0][0], Output[0][1], Output[1][0] and Output[1][1].
                            for (int i = 0; i < Output.Get(context).Count; i++)
                            {
                                TrackData(string.Empty, "***************************************", context);
                                for (int j = 0; j < Output.Get(context)[i].Count; j++)
                                    TrackData($"Output[{i.ToString()}][{j.ToString()}]", Output.Get(context)[i][j], context);
                            }
                        }

                        DateTime EndTime = DateTime.Now;
                        // Uses the same benchmark formula as the other activities, Seconds plus
                        // Milliseconds/1000; for example, 1 s 250 ms gives 1.25.
                        double executionTime = (((TimeSpan)(EndTime - startTime)).Milliseconds / 1000D) + ((TimeSpan)(EndTime - startTime)).Seconds;
                        TrackData(string.Empty, $"benchmark: {executionTime.ToString()} seconds", context);
                        Classes.Utils.CloseConnection(connection.Get(context), Connection);
                    }
                    else
                    {
                        TrackData(string.Empty, $"The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }
                }
                catch (Exception ex)
                {
                    // Inner exception text is appended only when present and non-empty; when
                    // StopOnError is not Yes, the error is only tracked and the outputs may stay
                    // unset.
                    string error = $"An error has occurred. The error is \"{ex.Message}\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += $"\nAdditional error info: \"{ex.InnerException.ToString()}\"";
                    }

                    TrackData(string.Empty, error, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
