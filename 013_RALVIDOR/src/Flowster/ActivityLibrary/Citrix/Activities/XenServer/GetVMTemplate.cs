/*
 * Finds XenServer VM templates by name label, optionally narrowed to a folder, and publishes them
 * with their UUIDs and a count. When Enabled is Yes, Execute gets the session from
 * HelperPersistance and looks up every VM reference carrying the given name label. It loads each
 * record and keeps those flagged is_a_template whose other_config "folder" entry equals
 * folderPath, when a path is given. If at least one matches, it sets the VM collection, the count,
 * the UUID collection and the first UUID; otherwise it sets only the count, to 0. With
 * TrackOutputs Yes the results and count are tracked, and the session then goes to
 * CloseConnection. On error the count is forced to 0, and the error is tracked and rethrown if
 * StopOnError is Yes.
 */
using System;
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Collections.Generic;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Tracking;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using XenAPI;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [DisplayName("Get VM Template")]
    [CustomDescription("Retrieves the templates matching the Name Label parameter from a given XenServer connection")]
    [ActivityTreePath(@"Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(XenServerGetVMTemplateDesigner))]

    public sealed class GetVMTemplate : RALVIDORActivityBase
    {
        public GetVMTemplate()
            : base()
        { }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM Template Name")]
        [Description("Name of the template to be retrieved")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> VMTemplateName { get; set; }

        /// <summary>
        /// Holds full VM records rather than references, in the order get_by_name_label returned
        /// them. It is left unset when nothing matches.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("VM")]
        [Description("An object of type Collection<XenApi.VM> object")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<VM>> OutputVM { get; set; }
        
        /// <summary>
        /// Set on every path once Enabled is Yes: in both result branches, and in the catch block
        /// before any rethrow.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Count")]
        [Description("Number of templates found")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> VMTemplateCount { get; set; }


        
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("VM Templates UUIDs Collection")]
        [Description("Outputs a collection of strings representing the found cynotec' uuid")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<String>> OutputVMUUID { get; set; }

        /// <summary>
        /// The UUID of the first match in lookup order; no sorting is applied.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("First VM Template UUID found")]
        [Description("Outputs a the uuid string of the first found vm")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<String> FirstUUID { get; set; }

        /// <summary>
        /// Not a required argument, and null or empty turns the folder filter off. Matching is an
        /// exact string comparison, so "/folder1/folder2" does not match "/folder1/folder2/".
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Folder Path")]
        [Description("Enter the folder path for virtual machines e.g:/folder1/folder2")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> folderPath { get; set; }

        /// <summary>
        /// Execute
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The session returned here is the one CloseConnection receives at the end,
                    // together with the raw xenSession value.
                    Session s = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));


                    // A name label is not unique and can also match ordinary CynoTec, so this may
                    // return several references; the loop below filters them.
                    List<XenRef<VM>> templates = VM.get_by_name_label(s, VMTemplateName.Get(context));
                    Collection<VM> resultantTemplates = new Collection<VM>();
                    Collection<string> resultantUUIDs = new Collection<string>();
                    foreach (XenRef<VM> temp in templates)
                    {
                        // Each reference costs one record call, because the template flag and
                        // other_config live only on the full record.
                        VM template = VM.get_record(s, temp);
                        if (template.is_a_template == true)
                        {
                            // Either no folder is given, or other_config must hold a "folder" key
                            // equal to folderPath. A template without that key never passes a
                            // non-empty path. Example: folderPath "/a" keeps a template with
                            // folder "/a" and drops one with "/a/b".
                            if (string.IsNullOrEmpty(folderPath.Get(context)) || (folderPath.Get(context) != "" && template.other_config.ContainsKey("folder") && template.other_config["folder"] == folderPath.Get(context)))
                            {

                                resultantTemplates.Add(template);
                                resultantUUIDs.Add(template.uuid);
                            }
                        }
                    }
                    // With no match, the collections and FirstUUID are never set, and only the
                    // count reports the empty result as 0.
                    if (resultantTemplates.Count > 0)
                    {
                        OutputVM.Set(context,resultantTemplates);
                        VMTemplateCount.Set(context, resultantTemplates.Count);
                        OutputVMUUID.Set(context,resultantUUIDs);
                        // Index 0 exists here because this branch runs only with a count above 0.
                        FirstUUID.Set(context, resultantUUIDs[0]);

                        // The first UUID is tracked once on its own and again below as element 0
                        // of the full list.
                        if(this.TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                            TrackData("First VM UUID found", resultantUUIDs[0], context);

                        if(this.TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {
                            for (int i = 0; i < resultantUUIDs.Count;++i)
                                TrackData("Output VM UUID[" + i.ToString() + "]", resultantUUIDs[i], context);
                        }
                    }
                    else
                    {
                        VMTemplateCount.Set(context, 0);
                    }

                    // Reads back the count just set, so a search with no matches tracks "0".
                    if(this.TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        TrackData("VMTemplateCount", VMTemplateCount.Get(context).ToString(), context);

                    HelperPersistance.CloseConnection(xenSession.Get(context), s);
                }
                catch (Exception e)
                {
                    string errMsg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    //Check if there is any additional information
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        //Output the error along with the Additional Information that the Base Exception might have
                        errMsg = errMsg + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    //Track the error
                    this.TrackData("", errMsg, context);
                    // Gives the count a defined value even when the error is swallowed. The other
                    // outputs are not reset here.
                    VMTemplateCount.Set(context, 0);

                    // Without StopOnError Yes, the workflow continues with the count at 0 and the
                    // error only tracked.
                    if (this.StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMsg);
                    }
                }
            }
        }
    }
}
