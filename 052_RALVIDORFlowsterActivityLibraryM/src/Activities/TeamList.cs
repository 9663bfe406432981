/*
 * Lists the Teams-backed groups from Microsoft Graph, optionally narrowed by a user-supplied
 * filter expression or extra query options. Each group's properties are returned both as a
 * key/value collection and as a dictionary. Execute reads its inputs, creates a bookmark and runs
 * the request on a background thread through BookmarkThread. The lambda builds the query URL,
 * copies every top-level JSON property of every returned group into the two outputs as strings,
 * and resumes the bookmark in finally so the workflow continues either way.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Designers;


//MS Teams Dev Doc: https://docs.microsoft.com/de-de/graph/teams-concept-overview

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Activities
{
    /// <summary>
    /// The activity idles on a bookmark until the background Graph request has filled its outputs.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Team List")]
    [CustomDescriptionAttribute("Returns a list of extsings MS Teams Teams . API Permissions (Application):GroupMember.Read.All, Group.Read.All, Directory.Read.All, Group.ReadWrite.All, Directory.ReadWrite.All.")]
    [ActivityTreePathAttribute("Flowster Solutions/MSTeams")]
    [ShowInToolbox(true)]
    [Designer(typeof(TokenGetDesigner))]

    public class TeamList : RALVIDORActivityBase
    {
        /// <summary>
        /// Cast with "as" in Execute, so anything other than a ConnectionToken is treated like a
        /// missing token.
        /// </summary>
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("Connection Token")]
        [Description("Input the Connection Token that you got from the MS Teams activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> ConnectionToken { get; set; }

        /// <summary>
        /// Optional. Text starting with "$" is appended as an extra query option after "&amp;"; any
        /// other text is joined to the built-in $filter with " and ".
        /// </summary>
        [Category("Parameter")]
        [DisplayName("Filter")]
        [Description("Enter a filter expression. Possible filters are available under https://docs.microsoft.com/de-de/graph/query-parameters. The Activity use the option $filter by default. filter values can be added by entering the additional filters. Example 1. to search a specific Team by name: (displayName eq 'Teamname') 2. to retrive only specific Properties: $select=displayName. 3. Combination of both: (displayName eq 'Teamname')&$select=displayName ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Filter { get; set; }

        /// <summary>
        /// The values are declared as object, but every value is stored as the string from
        /// ToString, so array properties arrive as JSON text.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Team List as Collection")]
        [Description("Outputs collection (of collection (of keyvaluepair<string,Object>)) of Teams. The collection (of keyvaluepair<string,object>) can be accessed by the get keyvaluepair activity. The value datatype depends on the property. The main typs are string or array of String. The main collection can be accessed by the index or the custom for each activity.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<KeyValuePair<string, object>>>> Teamlist { get; set; }

        /// <summary>
        /// Holds the same name/value data per group as Teamlist, keyed by property name.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Team List as Dictionary")]
        [Description("Outputs collection (of Dictionary<string,Object>) of Teams. The Dictonary Values can be accessed by the Keyname / Propertyname example: variable(<index>)(\"Propertyname\"). The value datatype depends on the property. The main typs are string or array of String. The main collection can be accessed by the index or the custom for each activity.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Dictionary<string, object>>> TeamlistDic { get; set; }

        #region constructor

        public TeamList()
        {
            // Allows the activity to go idle on the bookmark created in Execute.
            _CanInduceIdle = true;
        }

        #endregion

        #region Execute

        protected override void Execute(NativeActivityContext context)
        {
            

            // Runs only when Enabled is Yes; unlike the channel activity, an empty filter is
            // allowed and simply lists all Teams groups.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {             
                try
                {
                    // A null result here, from a missing or foreign object, leads to the tracked
                    // error in the else branch.
                    var connectionToken = ConnectionToken.Get(context) as ConnectionToken;
                 
                    var objconnector = new Connector(connectionToken);

                    // The filter is read now because the context is not usable inside the lambda
                    // after Execute returns.
                    var filter = Filter.Get(context);

                    if (connectionToken != null)
                    {


                        // The bookmark ID ties the background results and tracking back to this
                        // execution.
                        var bookmarkId = CreateBookmark(context);


                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                                try
                                {
                                    IMSTeams objMSTeam = new MSTeam(connectionToken);

                                    // The base query returns only groups whose
                                    // resourceProvisioningOptions contain "Team".
                                    string teamURL = "https://graph.microsoft.com/v1.0/groups?$filter=resourceProvisioningOptions/Any(x:x eq 'Team')";
                                    if (!String.IsNullOrEmpty(filter))
                                    {                      
                                        // For example, "$select=displayName" gives "...Any(x:x eq
                                        // 'Team')&$select=displayName", while "(displayName eq
                                        // 'Sales')&$select=displayName" starts with "(" and gives
                                        // "...Any(x:x eq 'Team') and (displayName eq
                                        // 'Sales')&$select=displayName".
                                        if (filter.Substring(0, 1).Contains("$"))
                                        {
                                            teamURL = teamURL + "&" + filter;
                                        }
                                        else
                                        {
                                            teamURL = teamURL + " and " + filter;
                                        }
                                    }

                                    //Convert GetTeamList result to dotnet objects
                                    var objJsonTeam = JsonConvert.DeserializeObject(objMSTeam.GetTeamList(teamURL).Result);              
                                    // Result blocks the background thread until the response
                                    // arrives, and the groups are read from its "value" array.
                                    JArray objTeamcol = ((dynamic)objJsonTeam).value;


                                    //Instantiate collection of collections with the required structure as KeyValuePair
                                    Collection<Collection<KeyValuePair<string,object>>> colKeyValueTeanList = new Collection<Collection<KeyValuePair<string, object>>>();

                                    //Instantiate collection with the required structure as Dictionary<string,object>
                                    Collection<Dictionary<string, object>> colDicTeanList = new Collection<Dictionary<string, object>>();

                                    //Iterate through the objects collection and store attributes in a generic dictionary and return it to the output variable.                        
                                    foreach (JToken objTeam in objTeamcol)
                                    {
                                        Collection<KeyValuePair<string, object>> colKeyValueTeamValuePair = new Collection<KeyValuePair<string, object>>();
                                        Dictionary<string, object> colKeyValueTeamDict = new Dictionary<string, object>();

                                        // Iterating a JSON object yields its properties, which is
                                        // why the cast to JProperty holds; every property is kept,
                                        // whatever its name.
                                        foreach (JToken objProperty in objTeam)
                                        {
                                            var objProp = (JProperty)objProperty;
                                            // ToString gives the plain text of a string value but
                                            // the JSON text of an array or nested object.
                                            colKeyValueTeamValuePair.Add(new KeyValuePair<string, object>(objProp.Name, objProp.Value.ToString()));
                                            colKeyValueTeamDict.Add(objProp.Name, objProp.Value.ToString());
                                            // When tracking is on, each property is written as a
                                            // "name: value" line.
                                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())                                     
                                                BookmarkTrackData(bookmarkId, objProp.Name + ": " + objProp.Value.ToString());
                                        }

                                        colKeyValueTeanList.Add(colKeyValueTeamValuePair);
                                        colDicTeanList.Add(colKeyValueTeamDict);
                                        
                                        // The separator is written only when more than one group
                                        // was returned.
                                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && objTeamcol.Count > 1)
                                            BookmarkTrackData(bookmarkId, "##############################");
                                    }

                                    // The outputs are set only after all groups are copied, so an
                                    // exception partway through leaves none of the partial list.
                                    BookmarkSetValue(bookmarkId, Teamlist, colKeyValueTeanList);
                                    BookmarkSetValue(bookmarkId, TeamlistDic, colDicTeanList);
                                }
                                catch (Exception except)
                                {
                                    // The exception message is tracked only when TrackOutputs is
                                    // Yes, and Teamlist is cleared.
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                        BookmarkTrackData(bookmarkId, "Couldn't retrive Channel List sucessfully. | Exception -> " + except.Message);
                                    BookmarkSetValue(bookmarkId, Teamlist, null); 
                                 }
                              finally
                              {
                                  // Resuming in finally ensures the workflow continues after both
                                  // success and failure.
                                  ResumeBookmark(bookmarkId);
                              }
                        });
                    }
                    else
                    {
                        // A missing token is tracked but never thrown, whatever StopOnError says.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("Error", "Could not connect to Teams. Please check your input parameters!", context);
                    }

                }
                catch (Exception except)
                {
                    // This catches failures before the background work starts; they are rethrown
                    // only when StopOnError is Yes.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Error", "Could not connect to Teams. Please check your input parameters!", context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        ThrowException(context, except, "Execute");
                }
            }
        }

        #endregion
    }
}
