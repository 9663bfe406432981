/*
 * Lists the channels of a Microsoft Teams team through Microsoft Graph and returns each channel
 * twice: once as a collection of key/value pairs and once as a dictionary. Execute reads the
 * workflow arguments, creates a bookmark and hands the Graph work to a background thread, so the
 * workflow idles until that thread resumes the bookmark. On that thread, a team name is first
 * resolved to a team id unless it already parses as a GUID. The channels URL is then called with
 * the optional query string, and the JSON reply is flattened into the two outputs. Failures on the
 * thread are tracked and still end with the bookmark resumed, while failures before the thread
 * starts go through the StopOnError setting.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Activities
{
    using System;
    using System.Activities;
    using System.ComponentModel;
    using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using PropertyEditors = System.Activities.Presentation.PropertyEditing;
    using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using Designers = RALVIDOR.Flowster.Common.ActivityLibrary.Designers;
    using Converters = RALVIDOR.Flowster.Common.ActivityLibrary.Converters;
    using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Designers;
    using Newtonsoft.Json.Linq;
    using Newtonsoft.Json;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;

    /// <summary>
    /// Returns a list of the channels of a team.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Channel List")]
    [CustomDescriptionAttribute("Returns a list of extsings Team channels. API Permissions (Application): ChannelSettings.Read.Group, ChannelSettings.ReadWrite.Group, Channel.ReadBasic.All, ChannelSettings.Read.All, ChannelSettings.ReadWrite.All.")]
    [ActivityTreePathAttribute("Flowster Solutions/MSTeams")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(TokenGetDesigner))]

    public class ChannelList : RALVIDORActivityBase
    {
        /// <summary>
        /// Gets or sets the connection token from the GetToken activity.
        /// </summary>
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("Connection Token")]
        [Description("Input the Connection Token that you got from the MS Teams activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(PropertyEditors.DialogPropertyValueEditor))]

        public InArgument<Object> ConnectionToken { get; set; }

        /// <summary>
        /// Gets or sets the unique id of the Team.
        /// </summary>
        [RequiredArgument]
        [Category("Parameter")]
        [DisplayName("Team Name / ID")]
        [Description("Enter the Name or ID of the Team. Upper/Lower case is important!")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(PropertyEditors.DialogPropertyValueEditor))]

        public InArgument<string> TeamName { get; set; }

        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        [Category("Parameter")]
        [DisplayName("Filter")]
        [Description("Enter a filter expression. Possible filters are available under " +
            "https://docs.microsoft.com/de-de/graph/query-parameters. The Activity use no option by default. " +
            "Example 1. to search a specific Channel by name: $filter=(displayName eq 'Channelname') 2. to retrive only specific Properties: " +
            "$select=displayName. 3. Combination of both: $filter=(displayName eq 'Channelname')&$select=displayName")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(PropertyEditors.DialogPropertyValueEditor))]

        public InArgument<string> Filter { get; set; }

        /// <summary>
        /// Gets or sets the Channel List
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Channel List as Collection")]
        [Description("Outputs collection (of collection (of keyvaluepair<string,string>)) of channels. The collection (of " +
            "keyvaluepair<string,string>) include the channel attributes id, createdDateTime, displayName, description, " +
            "membershipType and can be accessed by the get keyvaluepair activity. The main collection can be accessed by the index or the custom for each activity.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(PropertyEditors.DialogPropertyValueEditor))]

        public OutArgument<Collection<Collection<KeyValuePair<string, string>>>> Channellist { get; set; }

        /// <summary>
        /// Gets or sets the Channel List Dictionary
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Channel List as Dictionary")]
        [Description("Outputs collection (of Dictionary<string,Object>) of Channels. The Dictionary Values can be accessed by the Keyname / Propertyname example:" +
            " variable(<index>)(\"Propertyname\"). The main collection can be accessed by the index or the custom for each activity.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(PropertyEditors.DialogPropertyValueEditor))]

        public OutArgument<Collection<Dictionary<string, string>>> ChannelListDic { get; set; }

        /// <summary>
        /// Initiates a new instance of the class.
        /// </summary>
        public ChannelList()
        {
            // Lets the activity go idle, which Execute relies on: it creates a bookmark and
            // returns before the Graph calls finish, and the workflow must wait for the background
            // thread to resume it.
            this._CanInduceIdle = true;
        } 

        /// <summary>
        /// When implemented, performs the execution logic of the activity.
        /// </summary>
        /// <param name="context">The context of the activity.</param>
        protected override void Execute(NativeActivityContext context)
        {
            /// <summary>
            /// Code runs when the activity is enabled and a team is given.
            /// </summary>
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(TeamName.Get(context)))
            {
                // This catch only sees failures that happen before the background thread starts,
                // such as reading arguments or creating the bookmark; errors inside the thread are
                // handled by the thread's own catch.
                try
                {
                    // The 'as' cast yields null when the argument is null or is not a
                    // ConnectionToken, which sends execution to the else branch below instead of
                    // throwing here.
                    ConnectionToken connectionToken = ConnectionToken.Get(context) as ConnectionToken;
                    Connector connector = new Connector(connectionToken);
                    string teamName = TeamName.Get(context);
                    // Filter may be null or empty; it is only appended to the request URL when it
                    // has text.
                    string filter = Filter.Get(context);

                    /// <summary>
                    /// Code runs wenn ein connection Token vorhanden ist.
                    /// </summary>              
                    if (connectionToken != null)
                    {
                        /// <summary>
                        /// Gets or sets the BookmarkId. 
                        /// </summary>
                        string bookmarkId = CreateBookmark(context);
                        /// <summary>
                        /// Starts a new thread for every Activity. (truly asynchronous system activity execution)
                        /// </summary>

                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            // Runs on the background thread; every path through this try,
                            // including exceptions, reaches the finally block, so the bookmark is
                            // resumed and the idle workflow continues.
                            try
                            {
                                IMSTeams _MSTeams = new MSTeam(connectionToken); string teamId = "";
                                // A team name that parses as a GUID is used directly as the team
                                // id without a lookup; any other text is searched for by exact
                                // display name.
                                if (Guid.TryParse(teamName, out _))
                                {
                                    teamId = teamName;
                                }
                                else
                                {
                                    // Single quotes are doubled to keep the OData string literal
                                    // intact, e.g. Sales' Team becomes displayName eq 'Sales''
                                    // Team'; $select=id limits each match in the reply to its id.
                                    string teamsApiUrl = "https://graph.microsoft.com/v1.0/groups?$filter=resourceProvisioningOptions/Any(x:x eq 'Team') and (displayName eq '" + teamName?.Replace("'", "''") + "')&$select=id";
                                    // .Result blocks this background thread until the lookup
                                    // completes, so the steps below always see the finished reply.
                                    string teams = _MSTeams.GetTeamsIdAsJson(teamsApiUrl, teamName).Result;
                                    /// <summary>
                                    /// Convert JSON string to Object
                                    /// </summary>
                                    dynamic teamsData = JsonConvert.DeserializeObject<object>(teams);
                                    // The Graph reply carries the matching groups in its value
                                    // array.
                                    JArray teamIds = teamsData.value;

                                    // Two or more teams with the same display name cannot be told
                                    // apart, so the lookup stops here and the caller has to pass
                                    // the team id instead.
                                    if (teamIds.Count > 1)
                                    {
                                        throw new Exception("Multiple Teams with the same name exist. Please use the Team ID instead of the name.");
                                    }
                                    // With exactly one match its id is taken; with no match,
                                    // indexing [0] throws and the catch below handles it like any
                                    // other failure on this thread.
                                    teamId = teamIds[0]["id"].ToString();
                                }

                                /// <summary>
                                /// Build the channels URL.
                                /// </summary>
                                string PathUrl = "https://graph.microsoft.com/v1.0/teams/" + teamId + "/channels";
                                // The filter text is appended verbatim as the query string, e.g.
                                // $select=displayName gives
                                // .../teams/{teamId}/channels?$select=displayName.
                                if (!string.IsNullOrEmpty(filter))
                                    PathUrl = PathUrl + "?" + filter;

                                // Blocks until the channel list JSON arrives from Graph.
                                string channels = _MSTeams.GetChannelList(PathUrl).Result;
                                /// <summary>
                                /// Convert JSON string to Object
                                /// </summary>
                                dynamic CannelsData = JsonConvert.DeserializeObject<object>(channels);
                                // A reply without a value array leaves channelList null, which the
                                // next check treats the same as an empty list.
                                JArray channelList = CannelsData.value;

                                /// <summary>
                                /// Outputs the data rows in dictionary
                                /// </summary>
                                if (channelList == null || channelList.Count == 0)
                                {
                                    /// <summary>
                                    /// Read error message from JSON string
                                    /// </summary>
                                    JToken ErrorData = CannelsData.error;
                                    // An empty or missing list means either a Graph error or no
                                    // channels. If the reply has no error object, reading its
                                    // message throws, the catch tracks the no-channel notice, and
                                    // errormessage stays empty.
                                    string errormessage = "";
                                    try
                                    {
                                        errormessage = ErrorData.Value<string>("message");
                                    }
                                    catch
                                    {
                                        BookmarkTrackData(bookmarkId, "No teams channel was found.");
                                    }
                                    // Only a non-empty Graph error message becomes an exception;
                                    // in the no-channel case neither output is set.
                                    if (!string.IsNullOrEmpty(errormessage))
                                    {
                                        throw new Exception(ErrorData.Value<string>("message"));
                                    }
                                }
                                else
                                {
                                    // Both outputs are filled in step, so index i refers to the
                                    // same channel in the collection and in the dictionary list.
                                    Collection<Collection<KeyValuePair<string, string>>> channelcoll = new Collection<Collection<KeyValuePair<string, string>>>();
                                    Collection<Dictionary<string, string>> channeldicoll = new Collection<Dictionary<string, string>>();
                                    foreach (JToken channel in channelList)
                                    {
                                        Collection<KeyValuePair<string, string>> channelrow = new Collection<KeyValuePair<string, string>>();
                                        Dictionary<string, string> channelrowdic = new Dictionary<string, string>();
                                        // Each property of the channel object becomes one entry
                                        // under its JSON name; nested objects or arrays are stored
                                        // as their JSON text through ToString.
                                        foreach (JToken prop in channel)
                                        {
                                            var child = (JProperty)prop;
                                            channelrow.Add(new KeyValuePair<string, string>(child.Name, child.Value.ToString()));
                                            channelrowdic.Add(child.Name, child.Value.ToString());

                                            // With TrackOutputs set to Yes, every property is
                                            // written to tracking as name: value.
                                            if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                            {
                                                BookmarkTrackData(bookmarkId, child.Name + ": " + child.Value.ToString());
                                            }
                                        }
                                        channelcoll.Add(channelrow);
                                        channeldicoll.Add(channelrowdic);
                                        // A separator line is tracked after each channel only when
                                        // tracking is on and there is more than one channel, so
                                        // the tracked properties can be told apart per channel.
                                        if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString() & channelList.Count > 1)
                                        {
                                            BookmarkTrackData(bookmarkId, "##############################");
                                        }
                                    }
                                    // Outputs go through BookmarkSetValue with the bookmark id
                                    // rather than the activity context, because the
                                    // NativeActivityContext is only valid during Execute and this
                                    // code runs later on another thread.
                                    BookmarkSetValue(bookmarkId, Channellist, channelcoll);
                                    BookmarkSetValue(bookmarkId, ChannelListDic, channeldicoll);
                                }
                            }
                            catch (Exception e)
                            {
                                // The exception message is only tracked when TrackOutputs is Yes;
                                // otherwise the failure shows only as a null collection output.
                                if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, e.Message);
                                }
                                // Only the collection output is set to null on this path;
                                // ChannelListDic is not assigned here.
                                BookmarkSetValue(bookmarkId, Channellist, null);
                            }
                            finally
                            {
                                // Resuming in finally lets the idle workflow continue after
                                // success, empty results and exceptions alike.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // Without a usable token no bookmark is created, so the activity completes
                        // at once with no outputs set.
                        if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", "Could not connect to Teams. Please check your input parameters!",
                                 context);
                        }
                    }
                }
                catch (Exception e)
                {
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Error", "Could not connect to Teams. Please check your input parameters!",
                             context);
                    }
                    // Only with StopOnError set to Yes is the exception passed on to fault the
                    // workflow; otherwise the activity simply ends.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        ThrowException(context, e, "Execute");
                    }
                }
            }
        }
    }
}
