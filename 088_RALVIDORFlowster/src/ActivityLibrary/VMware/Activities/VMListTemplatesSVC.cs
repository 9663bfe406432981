/*
 * Lists the VM templates under a vSphere inventory location and can pick out one template's ID by
 * name. Execute checks or reopens the connection passed in from an earlier connect activity. It
 * turns either a raw location ID plus type, or an inventory path, into a managed object reference
 * and hands it to VMwareSVC.getVMList. The returned rows go to Output and OutputRows, and a
 * matching row's second entry goes to OutputTemplateID. Each row and a timing line are written to
 * the tracking log before the connection is closed, and a failure is tracked and rethrown only
 * when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    #region Description
    #region Properties

    #region Attributes

    // Designer metadata: the activity is hidden from the toolbox and edited through
    // VMListTemplatesSVCDesigner.
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM List Templates")]
    [CustomDescriptionAttribute("Gets the list of VM templates from the specified location")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolboxAttribute(false)]
    [Designer(typeof(VMListTemplatesSVCDesigner))]

    #endregion

    #endregion
    #endregion

    public sealed class VMListTemplatesSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// Seeds the defaults the property grid shows, so a bare LocationID is treated as a folder
        /// and recurse parses as false unless changed.
        /// </summary>
        public VMListTemplatesSVC()
        {
            // Read only when LocationID is non-empty; the inventory path branch ignores it.
            LocationType = "Folder";
            // Must stay text that Convert.ToBoolean accepts ("true" or "false" in any case); other
            // text throws FormatException inside the try and ends in the catch block.
            recurse = "false";
        }

        #region Parameters

        #region Input Parameters

        /// <summary>
        /// Holds whatever the connect activity produced; Utils.PersistanceConnectionCheck turns it
        /// into a VMwareSVC.Connect at run time, and Utils.CloseConnection receives the same object
        /// at the end.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Slash-separated inventory path resolved through the server's search index; read only
        /// when LocationID is null or empty, and in that case it must itself be non-empty.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Location")]
        [Description("Enter the Location name. For example root/folder/folder")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> Location { get; set; }

        /// <summary>
        /// When set, it is used verbatim as the reference value with no server lookup, so it is not
        /// checked here before getVMList runs.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("LocationByID")]
        [Description("Specify the ID of the folder where you want to search. If you enter a value for this parameter, the 'Location' parameter is ignored")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> LocationID { get; set; }

        /// <summary>
        /// Becomes the reference's type when LocationID is used, so the two must describe the same
        /// object.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Location type")]
        [Description("Specify the type of the location (ex. 'Folder'). This parameter is used when the 'Location ID' parameter is not empty")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> LocationType { get; set; }

        /// <summary>
        /// Parsed with Convert.ToBoolean and negated before it reaches getVMList: "true" passes
        /// false, while "false" or an unset value passes true as the third argument.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("NoRecursion")]
        [Description("If value 'true' is entered, the activity also returns results from the subfolders of the specified location.")]
        [DefaultValue("false")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> recurse { get; set; }

        /// <summary>
        /// Matched by exact, case-sensitive equality against every entry of each row, not only the
        /// first one.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Template Name")]
        [Description("Specify an existing template name in order to output it's ID")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> TemplateName { get; set; }

        #endregion

        #region InOut Parameters
        #endregion

        #region Output Parameters
        
        /// <summary>
        /// Set only when TemplateName is non-blank and a row matches; otherwise it is left unset.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Template Id")]
        [Description("Outputs the Id of the specified template name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<String> OutputTemplateID { get; set; }

        /// <summary>
        /// Each inner collection is one row from getVMList; the tracing below reads its first two
        /// entries.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of Templates and their IDs.To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bind with this parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<String>>> Output { get; set; }

        /// <summary>
        /// Filled from the count of Output after Output has been set.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Rows Count")]
        [Description("Outputs Rows Count")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Int32> OutputRows { get; set; }

        #endregion

        #endregion

        /// <summary>
        /// Runs only when Enabled is Yes; otherwise it returns without touching the outputs or the
        /// connection.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString()) {
                try {
                    // Start time for the benchmark line logged near the end.
                    DateTime b = DateTime.Now;
                    // Must come first, since every later server call goes through conn.service or
                    // conn.sic.
                    VMwareSVC.Connect conn = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

		            VimApi25.ManagedObjectReference searchIndex = new VimApi25.ManagedObjectReference();
                    VimApi25.ManagedObjectReference folder = new VimApi25.ManagedObjectReference();

                    // The search index reference from the connection's service content is what
                    // FindByInventoryPath needs.
                    searchIndex = conn.sic.searchIndex;

                    // LocationID takes precedence; building the reference locally skips any server
                    // round trip.
                    if (!((LocationID.Get(context) == null) || (LocationID.Get(context) == String.Empty))) {
                        folder.type = LocationType.Get(context);
                        folder.Value = LocationID.Get(context);
                    }
                    else
                    {
                        // An empty path is rejected before any call to the server.
                        if ((Location.Get(context) == null) || (Location.Get(context) == String.Empty))
                        {
                            throw new Exception("The specified location is invalid or it was not found.");
                        }
                        // Returns null when the path resolves to nothing, which the check below
                        // catches.
                        folder = conn.service.FindByInventoryPath(searchIndex, Location.Get(context));
                    }
                    // Only the FindByInventoryPath branch can yield null here, because the ID
                    // branch fills a newly created object.
                    if (folder == null)
                    {
                        TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    Collection<Collection<string>> res = VMwareSVC.getVMList(conn, folder, Convert.ToBoolean(recurse.Get(context)) ? false : true, true, "All");

                    if (!string.IsNullOrWhiteSpace(TemplateName.Get(context)))
                    {
                        // The first row in result order wins, and because any entry can match, a
                        // name equal to another row's ID would also select that row.
                        Collection<string> temp = res.FirstOrDefault(x => x.Any(y => y == TemplateName.Get(context)));

                        if (temp != null)
                        {
                            // The matched row must hold at least two entries; the second is taken
                            // as the ID.
                            string templateID = temp[1];

                            OutputTemplateID.Set(context, templateID);

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "***************************************", context);
                                TrackData("Output Specified Template Id", templateID, context);
                                TrackData("", "***************************************", context);
                            }
                        }
                        else
                        {
                            // No match is not an error: OutputTemplateID stays unset and the note
                            // is tracked only when TrackOutputs is Yes.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "***************************************", context);
                                TrackData("Output Specified Template Id", "The specified Template could not be found", context);
                                TrackData("", "***************************************", context);
                            }
                        }
                    }
		
		            // Output is set before OutputRows so the count below reads back this same
		            // collection.
		            Output.Set(context, res);

		            OutputRows.Set(context, Output.Get(context).Count);

                    // Logged whatever TrackOutputs says, one line per row with its first two
                    // entries.
                    foreach (Collection<string> item in Output.Get(context))
                    {
                        TrackData("", "template vm: " + item[0] + " | " + item[1], context);
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output Rows Count", OutputRows.Get(context).ToString(), context);
                    }

                    // Dumps every cell labelled by row and column, e.g. Output[0][1] for the first
                    // row's second entry.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) {
                        for (int j = 0; j < Output.Get(context).Count; j++) {
                            TrackData("", "***************************************", context);
                            for (int i = 0; i < Output.Get(context)[j].Count; i++) {
                                TrackData("Output[" + j.ToString() + "][" + i.ToString() + "]", Output.Get(context)[j][i], context);
                            }
                        }
                    }

                    DateTime t = DateTime.Now;

                    // Adds the Seconds component to the Milliseconds component over 1000, so an
                    // elapsed 2 s 350 ms is logged as 2.35 seconds.
                    double milliseconds = (t - b).Milliseconds / 1000.0d;

                    double seconds = (t - b).Seconds;

                    TrackData("", "benchmark: " + (milliseconds + seconds).ToString() + " seconds", context);

                    // Hands back both the original input object and the resolved connection once
                    // all outputs are set and traced.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), conn);
                } catch (Exception any) {
                    string exception;
                    // The inner exception is appended with its full ToString, which includes its
                    // type and stack trace.
                    exception = "An error has occurred. The error is \"" + any.Message.ToString() + "\"";
                    if (any.InnerException != null && any.InnerException.ToString().Length > 0) {
                        exception += "\nAdditional error info: \"" + any.InnerException.ToString() + "\"";
                    }
                    TrackData("", exception, context);
                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // carries on with outputs possibly unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) {
                        throw new Exception(exception);
                    }
                }
	        }
        }
    }
}
