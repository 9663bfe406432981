/*
 * Lists the VM templates under one vSphere inventory location as a workflow activity, and can also
 * pick out the ID of one named template. Execute builds a ManagedObjectReference either from
 * LocationID plus LocationType or from the Location path, then calls VMwareSVC.getVMList with true
 * at the position where VMListSVC passes false, and always with the "All" filter. The rows become
 * Output and OutputRows, each row is traced, optional detail traces and a timing follow, and only
 * then is the connection closed. Errors are folded into one traced message that is rethrown only
 * when StopOnError holds the YesNo member numbered 0.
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
    [Designer(typeof(VMListTemplatesSVCDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM List Templates")]
    [CustomDescription("Gets the list of VM templates from the specified location")]
    public sealed class VMListTemplatesSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Both assignments go through the implicit string-to-InArgument conversion and give
        /// designer defaults; unlike VMListSVC there is no power-state filter to initialise.
        /// </summary>
        public VMListTemplatesSVC()
        {

            LocationType = "Folder";
            recurse = "false";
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

        /// <summary>
        /// Read only when LocationID is null or empty, and then resolved as a path by
        /// VMwareSVC.findManagedObjectReferenceByPath.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Location")]
        [Description("Enter the Location Name. For example root/folder/folder")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        [Category("Parameters")]
        [DisplayName("LocationByID")]
        [Description("Specify the ID of the folder where you want to search. If you enter a value for this parameter, the 'Location' parameter is ignored")]
        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// Becomes the Type of the reference only in the LocationID branch; "Folder" is the
        /// constructor default.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Location type")]
        [Description("Specify the type of the location (ex. 'Folder'). This parameter is used when the 'Location ID' parameter is not empty")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LocationType { get; set; }

        /// <summary>
        /// Execute negates this before calling getVMList, so "true" passes false as the recursion
        /// argument and the default "false" passes true; null counts as false and other text throws
        /// FormatException.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("NoRecursion")]
        [Description("If value 'true' is entered, the activity also returns results from the subfolders of the specified location.")]
        [Browsable(true)]
        [DefaultValue("false")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> recurse { get; set; }

        /// <summary>
        /// Compared by exact, case-sensitive equality with every string in each row.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Template Name")]
        [Description("Specify an existing template name in order to output it's ID")]
        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TemplateName { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Template Id")]
        [Description("Outputs the Id of the specified template name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputTemplateID { get; set; }

        /// <summary>
        /// Rows are collections of strings; Execute traces indices 0 and 1 of each and takes the
        /// template ID from index 1.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of Templates and their IDs.To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bind with this parameter")]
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
        /// Runs only when Enabled equals the name of the YesNo member numbered 0; otherwise no
        /// output is set.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == ((YesNoEditor.YesNo)0).ToString())
            {
                try
                {
                    DateTime start = DateTime.Now;
                    VMwareSVC.Connect connect = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference mor = new ManagedObjectReference();

                    var searcher = connect.sic.SearchIndex;

                    // Null and empty both fall through to Location; a non-empty ID wins even when
                    // Location is also filled in.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        mor.Type = LocationType.Get(context);
                        mor.Value = LocationID.Get(context);
                    }
                    else if (Location.Get(context) != null && Location.Get(context) != string.Empty)
                    {
                        mor = VMwareSVC.findManagedObjectReferenceByPath(connect.client, Location.Get(context));
                    }
                    else
                    {

                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // Only the path branch can produce null here, so this reports a path that did
                    // not resolve.
                    if (mor == null)
                    {
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // The filter is fixed to "All", so every template the call returns is kept.
                    var templateCollection = VMwareSVC.getVMList(connect, mor, !Convert.ToBoolean(recurse.Get(context)), true, "All");

                    if (!string.IsNullOrWhiteSpace(TemplateName.Get(context)))
                    {
                        // The first row containing the name anywhere wins, and its index 1 becomes
                        // OutputTemplateID.
                        var result = templateCollection.FirstOrDefault(x => x.Any(y => y == TemplateName.Get(context)));
                        if (result != null)
                        {
                            // Unlike VMListSVC, the found ID is traced only when TrackOutputs
                            // holds the YesNo member numbered 0, though the output is set either
                            // way.
                            string templateId = result[1];
                            OutputTemplateID.Set(context, templateId);
                            if (TrackOutputs == ((YesNoEditor.YesNo)0).ToString())
                            {
                                TrackData("", "***************************************", context);
                                TrackData("Output Specified Template Id", templateId, context);
                                TrackData("", "***************************************", context);
                            }
                        }
                        else
                        {
                            if (TrackOutputs == ((YesNoEditor.YesNo)0).ToString())
                            {
                                TrackData("", "***************************************", context);
                                TrackData("Output Specified Template Id", "The specified Template could not be found", context);
                                TrackData("", "***************************************", context);
                            }
                        }
                    }

                    Output.Set(context, templateCollection);
                    // Equals the number of rows returned, since it reads back the collection just
                    // stored.
                    OutputRows.Set(context, Output.Get(context).Count);

                    // These per-row lines are written on every run, whatever TrackOutputs holds.
                    foreach (Collection<string> item in Output.Get(context))
                    {
                        TrackData("", "template vm: " + item[0] + " | " + item[1], context);
                    }

                    if (TrackOutputs == ((YesNoEditor.YesNo)0).ToString())
                    {
                        TrackData("Output Rows Count", OutputRows.Get(context).ToString(), context);
                    }

                    // One trace per cell with its indices, e.g. Output[1][0] for the first string
                    // of the second row, each row introduced by a separator line.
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
                    // Adds the Milliseconds component as a fraction to the Seconds component: 1 s
                    // and 50 ms give 1.05.
                    double seconds = (stop - start).Milliseconds / 1000.0 + (stop - start).Seconds;
                    TrackData("", "benchmark: " + seconds.ToString() + " seconds", context);

                    // Runs last on the success path, after all tracing, so the connection stays
                    // open until the benchmark has been logged.
                    Classes.Utils.CloseConnection(connection.Get(context), connect);
                }
                catch (Exception ex)
                {
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // The inner exception's ToString, with its type and stack trace, is appended
                    // on a new line.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", message, context);
                    // For any other value the error is only traced, and outputs set before the
                    // failure keep their values.
                    if (this.StopOnError == ((YesNoEditor.YesNo)0).ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }
    }

}
