/*
 * Reads every project visible through a JIRA connection supplied by an earlier activity and
 * outputs each as three "name:value" strings. Execute issues a GET against the project resource,
 * deserialises the JSON array into project descriptions and builds one inner collection per
 * project in the order returned. When tracking is enabled each entry is logged. Any failure goes
 * to an error path that logs a message and can stop the workflow.
 */
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using static RALVIDOR.Flowster.ActivityLibrary.JIRA.Classes.JIRA;
using RALVIDOR.Flowster.ActivityLibrary.JIRA.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using JIRA.Classes.Search;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.JIRA.Activities
{
    /// <summary>
    /// Workflow activity with one input, the connection, and one output; it takes no filters.
    /// </summary>
    [CustomDescription("Gets all the projects for the existing JIRA account")]
    [ActivityTreePath("Flowster Solutions/ITSM/JIRA")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("GetProjects")]
    [Designer(typeof(GetProjectsDesigner))]
    public sealed class GetProjects : RALVIDORActivityBase
    {
        public GetProjects() : base()
        {

        }

        /// <summary>
        /// Cast to JIRAConnection inside Execute; a different object type throws there and is
        /// handled by the catch block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("JIRA Connection. The Output from Connect To JIRA activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [DefaultValue("")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        /// <summary>
        /// Each inner collection holds exactly three strings in the order Name, Id, Key, e.g.
        /// "Name:Alpha", "Id:10000", "Key:ALP".
        /// </summary>
        [Category("Read-Only Output")]
        [Description("Outputs a collection of projects with their properties." +
            "To use the elements of the collection, use Get Element From Collection activity ")]
        [DisplayName("Output Projects")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }


        /// <summary>
        /// When implemented in a derived class, performs the execution of the activity.
        /// </summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than "Yes" skips the call and leaves Output unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                
                try
                {
                    #region get the input values
                   
                    // Casting, querying and deserialising run as one expression, so a failure in
                    // any of them ends in the same catch block; the response must be a JSON array
                    // to fit the collection type.
                    Collection<global::JIRA.Classes.Search.ProjectDescription> projectDescriptions = Newtonsoft.Json.JsonConvert.DeserializeObject<Collection<global::JIRA.Classes.Search.ProjectDescription>>(((JIRAConnection)this.Session.Get(context)).RunQuery(JIRAConnection.JiraResource.project, null, null, "GET"));
                    
                    Collection<Collection<string>> outValues = new Collection<Collection<string>>();
                    // An empty array yields an empty Output collection.
                    foreach (ProjectDescription projectDescription in projectDescriptions)
                    {
                        Collection<string> stringCollection = new Collection<string>();
                        stringCollection.Add("Name:" + projectDescription.Name);
                        stringCollection.Add("Id:" + projectDescription.Id.ToString());
                        stringCollection.Add("Key:" + projectDescription.Key);
                        outValues.Add(stringCollection);
                    }

                    // Output is set before any tracking runs, so the tracking setting does not
                    // change what is returned.
                    Output.Set(context, outValues);

                    #endregion



                    // Each project is logged as a separator line followed by its three entries,
                    // labelled by project index and entry index.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        for (int i = 0; i < outValues.Count; i++)
                        {
                            TrackData("", "***************************************", context);
                            for (int j = 0; j < outValues[i].Count; j++)
                            {
                                TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", outValues[i][j].ToString(), context);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The inner exception's full text is added when one exists.
                    string message = "An error has occurred. The error is \"" +
                        ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    // Always logged; without StopOnError the activity completes normally, and
                    // Output stays unset if the failure came before it was set.
                    TrackData("", message, context);

                    // if the stop on error set, stop the execution and throw the exception
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }
    }
}
