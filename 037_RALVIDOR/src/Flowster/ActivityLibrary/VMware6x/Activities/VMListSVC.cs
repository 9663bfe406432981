/*
 * Lists the virtual machines under one vSphere inventory location as a workflow activity, and can
 * also pick out the ID of one named machine. Execute gets a VMwareSVC.Connect from the connection
 * input and builds a ManagedObjectReference, either from LocationID plus LocationType or by
 * resolving the Location path. It hands that reference, the recursion flag and the power-state
 * filter to VMwareSVC.getVMList. The returned rows of strings become Output and OutputRows, the
 * connection is closed, and the rows, lookup result and elapsed time are written with TrackData.
 * Any exception becomes one traced message, which is rethrown only when StopOnError holds the
 * YesNo member numbered 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json.Converters;
using System.Windows;
using System.Collections.ObjectModel;
using System.Security.AccessControl;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using VMware.Vim;
using System.Linq.Expressions;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMListSVCDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM List")]
    [CustomDescription("Lists all virtual machines from the specified location")]
    public sealed class VMListSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// String literals assigned to InArgument&lt;string&gt; become constant arguments through
        /// the implicit conversion, so these act as designer defaults that a workflow can
        /// overwrite.
        /// </summary>
        public VMListSVC()
        {
            LocationType = "Folder";
            // With "false" in recurse, Execute passes true as the recursion argument to getVMList,
            // so searching subfolders is the default.
            recurse = "false";
            VMWareFilter = "All";
        }


        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [DefaultValue("")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [Category("Parameters")]
        [DisplayName("Location")]
        [Description("Location where you want to search for CynoTec. For example root/folder/subfolder")]
        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// A plain string rather than an InArgument, so it is fixed in the designer and cannot be
        /// bound to a workflow expression; Execute falls back to "All" when it is null.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("PowerStateFilter")]
        [Description("Filter vmware results by PowerState")]
        [Browsable(true)]
        [RequiredArgument]
        [Editor(typeof(VMWareFilterStateEditor), typeof(PropertyValueEditor))]
        public string VMWareFilter { get; set; }
        
        /// <summary>
        /// Takes precedence over Location: any non-empty value here is used with LocationType, and
        /// Location is then never read.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("LocationByID")]
        [Description("Specify the ID of the folder where you want to search. If you enter a value for this parameter, the 'Location' parameter is ignored")]
        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// Execute negates this value before calling getVMList; Convert.ToBoolean accepts "true" or
        /// "false" in any case, treats null as false, and throws FormatException on any other text.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("NoRecursion")]
        [Description("Enter \"true\" to indicate that you want to disable the recursive behavior of the command")]
        [Browsable(true)]
        [DefaultValue("false")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> recurse { get; set; }

        /// <summary>
        /// Only read in the LocationID branch, where it becomes the Type of the reference.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Location type")]
        [Description("Specify the type of the location (ex. 'Folder'). This parameter is used when the 'Location ID' parameter is not empty")]
        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationType { get; set; }

        /// <summary>
        /// Matched by exact, case-sensitive equality against every string of each row, not only
        /// against the first column.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("Specify an existing VM name in order to output it's ID")]
        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("Output VM Id")]
        [Description("Outputs the Id of the specified VM name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputVMID { get; set; }

        /// <summary>
        /// Each inner collection is one row; Execute's traces read index 0 and index 1 of every
        /// row, and the VM lookup takes its ID from index 1.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of CynoTec and their IDs.To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bind with this parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<System.Collections.ObjectModel.Collection<System.Collections.ObjectModel.Collection<string>>> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Rows Count")]
        [Description("Outputs Rows Count")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputRows { get; set; }


        /// <summary>
        /// Nothing runs unless Enabled equals the name of the YesNo member numbered 0; otherwise
        /// the activity ends without setting any output.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == ((YesNoEditor.YesNo)0).ToString())
            {
                try
                {
                    DateTime start = DateTime.Now;
                    // Every later vSphere call goes through the Connect object returned here.
                    VMwareSVC.Connect connect = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference mor = new ManagedObjectReference();

                    var searcher = connect.sic.SearchIndex;

                    // Null and empty both count as missing; whitespace-only text does not and is
                    // used as the ID.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        mor.Type = LocationType.Get(context);
                        mor.Value = LocationID.Get(context);
                    }
                    else if (Location.Get(context) != null && Location.Get(context) != string.Empty)
                    {
                        // The path lookup is the only branch that can leave mor null, which the
                        // following check turns into an error.
                        mor = VMwareSVC.findManagedObjectReferenceByPath(connect.client, Location.Get(context));
                    }
                    else
                    {

                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    if (mor == null)
                    {
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    TrackData("", "Location: " + mor.Type.ToString() + "-" + mor.Value.ToString(), context);
                    // The traced value is the negated input, i.e. the value actually passed to
                    // getVMList: recurse "false" is logged as "True".
                    TrackData("", "Recurse: " + (!Convert.ToBoolean(recurse.Get(context))).ToString(), context);


                    // The fourth argument is false here, while the template activity in
                    // VMListTemplatesSVC passes true at the same position.
                    var vmCollection = VMwareSVC.getVMList(connect, mor, !Convert.ToBoolean(recurse.Get(context)), false, VMWareFilter??"All");

                    if (!string.IsNullOrWhiteSpace(VMName.Get(context)))
                    {
                        // The first row in list order wins; if two rows hold the name, only the
                        // earlier one's ID is reported.
                        var result = vmCollection.FirstOrDefault(x => x.Any(y => y == VMName.Get(context)));
                        if (result != null)
                        {
                            // The found ID is traced without checking TrackOutputs, whereas the
                            // not-found message below is traced only when TrackOutputs holds the
                            // YesNo member numbered 0.
                            string vmId = result[1];
                            OutputVMID.Set(context, vmId);
                            TrackData("", "***************************************", context);
                            TrackData("Output Specified VM Id", vmId, context);
                            TrackData("", "***************************************", context);
                        }
                        else
                        {
                            if (TrackOutputs == ((YesNoEditor.YesNo)0).ToString())
                            {
                                TrackData("", "***************************************", context);
                                TrackData("Output Specified VM Id", "The specified VM could not be found", context);
                                TrackData("", "***************************************", context);
                            }
                        }
                    }

                    Output.Set(context, vmCollection);
                    // The count is read back from the collection just stored, so it equals the
                    // number of rows returned by getVMList.
                    OutputRows.Set(context, Output.Get(context).Count);

                    // Closed before the tracking loops, which only read the stored Output and no
                    // longer need the connection.
                    Classes.Utils.CloseConnection(connection.Get(context), connect);

                    // Writes one compact "vm: a | b" line per row, then the row count.
                    if (TrackOutputs == ((YesNoEditor.YesNo)0).ToString())
                    {
                        foreach (Collection<string> item in Output.Get(context))
                        {
                            TrackData("", "vm: " + item[0] + " | " + item[1], context);
                        }

                        TrackData("Output Rows Count", OutputRows.Get(context).ToString(), context);
                    }

                    // Writes every cell separately with its indices: two rows of two strings give
                    // Output[0][0], Output[0][1], Output[1][0] and Output[1][1], each row preceded
                    // by a separator line.
                    if (TrackOutputs == ((YesNoEditor.YesNo)0).ToString())
                    {
                        for (int i = 0; i < Output.Get(context).Count; i++)
                        {
                            TrackData("", "***************************************", context);
                            for (int j = 0; j < Output.Get(context)[i].Count; j++)
                            {
                                TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", Output.Get(context)[i][j], context);
                            }
                        }
                    }

                    DateTime stop = DateTime.Now;
                    // Built from the Seconds and Milliseconds components of the elapsed span: 2 s
                    // and 350 ms give 0.35 + 2 = 2.35.
                    double seconds = (stop - start).Milliseconds / 1000.0 + (stop - start).Seconds;
                    TrackData("", "benchmark: " + seconds.ToString() + " seconds", context);
                }
                catch (Exception ex)
                {
                    // Exceptions from every step above land here, including the location errors
                    // thrown deliberately.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // The inner exception is appended through ToString, so its type and stack
                    // trace go into the message as well.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", message, context);
                    // Rethrown only for the YesNo member numbered 0; for any other value the error
                    // is just traced and the workflow continues with whatever outputs were already
                    // set.
                    if (this.StopOnError == ((YesNoEditor.YesNo)0).ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }
    
    }
    
}
