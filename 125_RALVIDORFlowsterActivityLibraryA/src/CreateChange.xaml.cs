/*
 * Builds a JSON ticket body from the activity's arguments and posts it through a connection
 * produced by the connect activity, then returns the new ticket's id. Requestor and Queue are
 * required and are checked before anything is sent. Priority, Due, Owner, Status and Subject are
 * added only when non-blank, and the custom name/value pairs come last, after OverwriteAttribute
 * has processed them. The body is sent to "ticket/new" with POST through Invoke, and the id is
 * read from the JSON reply. Errors are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Activities.Presentation.PropertyEditing;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.Classes;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.AlgoSec;
using RALVIDOR.Flowster.ActivityLibrary.AlgoSec.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.AlgoSec.Activities
{
    #region Methods

    [CustomDescription("Creates a new Change Request")]
    [ActivityTreePath("Flowster Solutions/Network/AlgoSec")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Create Change")]
    [Designer(typeof(CreateChangeDesigner))]
    public sealed class CreateChange : RALVIDORActivityBase
    {
        #region Constructors

        public CreateChange()
        {
            // CustomFields is a collection property rather than an argument, so it starts as an
            // empty collection for the editor and the loop in Execute to work on.
            CustomFields = new ObservableCollection<NameValuePair>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Expects the object output of the connect activity; Execute casts it to
        /// AlgoSecConnection, and any other type makes the cast throw.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("AlgoSec Connection. The Output from Connect To AlgoSec activity should be used as Input for this parameter")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Subject")]
        [Description("Enter the title for the change request")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Subject { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Requestor")]
        [Description("Enter the email address of the change requestor")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Requestor { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Queue")]
        [Description("Enter the Queue to which the change request belongs")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Queue { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Status")]
        [Description("Enter the change request's status")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Status { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Owner")]
        [Description("Enter the change request's owner")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Owner { get; set; }

        /// <summary>
        /// The text is passed to the server unchanged, because Execute does not check this format.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Due")]
        [Description("Enter the  date by which this change request should be resolved, in the following format: YYYY-MM-DD HH:MM:SS")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Due { get; set; }

        /// <summary>
        /// The number is sent as a JSON string, for example "Priority":"2", not as a JSON number.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Priority")]
        [Description("Enter the number indicating this request's priority, where 0 indicates lowest priority")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Priority { get; set; }

        /// <summary>
        /// Each pair becomes a top-level property of the request body, using Name as the key.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Custom Fields")]
        [Description("Insert the custom fields needed for the new change")]
        [Browsable(true)]
        [Editor(typeof(NamedValueCollectionEditor), typeof(DialogPropertyValueEditor))]
        public ObservableCollection<NameValuePair> CustomFields { get; set; }

        /// <summary>
        /// Receives null when the reply parses but has no id field.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the id for the new change request")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }
        #endregion

        #region Protected Methods

        protected override void Execute(NativeActivityContext context)

        {
            // When the activity is disabled, Output is never set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Validate Requestor parameter 
                    if (String.IsNullOrWhiteSpace(Requestor.Get(context)))
                    {
                        throw new Exception("Please specify a valid Requestor");
                    }

                    //Validate Queue parameter 
                    if (String.IsNullOrWhiteSpace(Queue.Get(context)))
                    {
                        throw new Exception("Please specify a valid Queue");
                    }

                    //Get data from InArguments
                    AlgoSecConnection session = (AlgoSecConnection)Session.Get(context);

                    JObject root = new JObject();
                    root.Add(new JProperty("Requestor", Requestor.Get(context)));
                    root.Add(new JProperty("Queue", Queue.Get(context)));

                    // Each optional field is skipped when null, empty or whitespace, so blank
                    // values never reach the body.
                    if (!String.IsNullOrWhiteSpace(Priority.Get(context)))
                    {
                        root.Add(new JProperty("Priority", Priority.Get(context)));
                    }

                    if (!String.IsNullOrWhiteSpace(Due.Get(context)))
                    {
                        root.Add(new JProperty("Due", Due.Get(context)));
                    }

                    if (!String.IsNullOrWhiteSpace(Owner.Get(context)))
                    {
                        root.Add(new JProperty("Owner", Owner.Get(context)));
                    }

                    if (!String.IsNullOrWhiteSpace(Status.Get(context)))
                    {
                        root.Add(new JProperty("Status", Status.Get(context)));
                    }

                    if (!String.IsNullOrWhiteSpace(Subject.Get(context)))
                    {
                        root.Add(new JProperty("Subject", Subject.Get(context)));
                    }

                    // If expanding or adding the custom fields throws, the pairs added before the
                    // throw stay in the body, the rest are skipped, and no error is tracked.
                    try
                    {
                        // The collection goes through the base class's OverwriteAttribute with the
                        // current context before its pairs are read.
                        foreach (NameValuePair customField in OverwriteAttribute(context, CustomFields))
                        {
                            // JObject.Add throws when the name already exists, so a custom field
                            // named like an earlier property (for example "Queue") ends the loop
                            // at that pair.
                            root.Add(new JProperty(customField.Name, (object)customField.Value));
                        }
                    }
                    catch {}

                    //Create request body
                    string body = JsonConvert.SerializeObject(root);

                    //Call AlgoSec Invoke method & get output
                    string output = session.Invoke("ticket/new", "POST", body);

                    // A reply that cannot be parsed, or is not a JSON object, leaves Output unset
                    // without tracking an error.
                    try
                    {
                        // Value<string> returns null for a missing id rather than throwing.
                        string id = JToken.Parse(output).Value<string>("id");
                        Output.Set(context, id);
                    }
                    catch { }
                }
                catch (Exception e)
                {
                    // Validation messages such as the one for Requestor reach the tracked text
                    // through this handler.
                    string error = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    //Track error
                    TrackData("", error, context);

                    // When StopOnError is not Yes, the activity completes normally after the error
                    // is tracked.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Fail the activity
                        throw new Exception(error);
                    }
                }
            }
        }

        #endregion
    }

    #endregion
}
