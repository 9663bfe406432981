/*
 * Deletes a Microsoft Teams team through Microsoft Graph from a workflow activity. Execute reads
 * the connection token and team name on the workflow thread, creates a bookmark, and hands the
 * Graph work to a delegate run by BookmarkThread. That delegate resolves a display name to a group
 * ID when needed, issues the delete, records Success, and resumes the bookmark in its finally
 * block, so the workflow continues whether or not the delete worked. Errors raised before the
 * delegate starts are tracked, and are rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Designers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Activities
{
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Team Delete")]
    [CustomDescription("Activity to delete an MS Teams Team. API Permissions (Application): Group.ReadWrite.All")]
    [ActivityTreePath("Flowster Solutions/MSTeams")]
    [ShowInToolbox(true)]
    [Designer(typeof(TeamDeleteDesigner))]
    public class TeamDelete : RALVIDORActivityBase
    {
        #region Parameters

        /// <summary>
        /// Typed as object so it can bind to the object-typed output of the token activity; Execute
        /// casts it with as, so a null value or any value that is not a ConnectionToken is treated
        /// as no connection.
        /// </summary>
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("Connection Token")]
        [Description("Input the Connection Token that you got from the MS Teams activity 'TokenGet'.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> ConnectionToken { get; set; }

        /// <summary>
        /// Accepts either a GUID, which is used directly as the group ID, or an exact team display
        /// name; a blank value makes Execute do nothing at all.
        /// </summary>
        [RequiredArgument]
        [Category("Channel Configuration")]
        [DisplayName("Team Name / ID")]
        [Description("Enter the Name or ID of the Team, where you want to add the Channel. Upper/Lower case is important!")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> TeamName { get; set; }

        #endregion

        #region Outputs
        /// <summary>
        /// Written from inside the worker delegate: true once the delete call returns without
        /// throwing, false on any exception there, and never written when the activity is disabled,
        /// the team name is blank or the token is missing.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the result. True if successful.")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<bool> Success { get; set; }

        #endregion

        public TeamDelete()
        {
            // Needed because Execute creates a bookmark and waits on it, and a Windows Workflow
            // activity that creates bookmarks must be allowed to go idle.
            _CanInduceIdle = true;
        }

        /// <summary>
        /// Activity Execution
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            ConnectionToken MSTeams;
            string myTeamName;

            // Needs both the Enabled switch and a non-blank team name; otherwise Execute returns
            // without tracking anything or setting Success.
            if ((this.Enabled == YesNoEditor.YesNo.Yes.ToString()) && !String.IsNullOrWhiteSpace(TeamName.Get(context)))
            {
                try
                {
                    MSTeams = ConnectionToken.Get(context) as ConnectionToken;
                    new Connector(MSTeams);

                    if (MSTeams != null)
                    {
                        // Read here on the workflow thread, because the activity context is only
                        // usable during Execute; the delegate captures the plain string instead.
                        myTeamName = TeamName.Get(context);
                        //Set a bookmark
                        var bookmarkId = CreateBookmark(context);

                        //Spin off new thread
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, delegate
                        {
                            // Every exception in the worker, including Graph failures and lookup
                            // misses, is caught here and turned into Success = false.
                            try
                            {
                                string teamId;
                                // Create the action
                                IMSTeams myTeam = new MSTeam(MSTeams);

                                // A name that parses as a GUID is taken as the group ID with no
                                // lookup, so a team whose display name looks like a GUID can only
                                // be reached by its real ID.
                                if (Guid.TryParse(myTeamName, out _))
                                {
                                    teamId = myTeamName;
                                }
                                else
                                {
                                    string teamNames;
                                    // Filters for groups provisioned as teams with exactly this
                                    // display name and selects only id. Single quotes are doubled
                                    // as OData string literals require, and the value is then
                                    // URL-escaped: "Bob's Team" becomes "Bob''s Team" before
                                    // escaping, and its space becomes %20.
                                    string teamsFilter = "https://graph.microsoft.com/v1.0/groups?$filter=resourceProvisioningOptions/Any(x:x eq 'Team') and (displayName eq '" + Uri.EscapeDataString((myTeamName ?? String.Empty).Replace("'", "''")) + "')&$select=id";

                                    // .Result blocks the worker until the Graph call finishes; a
                                    // failure surfaces as an AggregateException, whose message is
                                    // what the catch below tracks.
                                    teamNames = myTeam.GetTeamsIdAsJson(teamsFilter, myTeamName).Result;

                                    dynamic id = JsonConvert.DeserializeObject<dynamic>(teamNames);
                                    JArray item = id.value;

                                    // Two or more teams with the same name stop the delete, since
                                    // the code cannot tell which one was meant.
                                    if (item.Count > 1)
                                    {
                                        throw new Exception("Multiple Teams with the same name exist. Please use the Team ID instead of the name.");
                                    }

                                    // With exactly one match its id is used; with zero matches
                                    // item[0] throws, and the catch turns that into Success =
                                    // false.
                                    teamId = item[0]["id"].ToString();
                                }

                                //get team url
                                string teamSendPath = "https://graph.microsoft.com/v1.0/groups/" + teamId;
                                // The team is deleted through its group resource at groups/{id};
                                // the returned value is not consulted, so reaching the next line
                                // is what counts as success.
                                var result = myTeam.DeleteTeam(teamSendPath).Result;

                                BookmarkTrackData(bookmarkId, "Team " + myTeamName + " was successfully deleted!");
                                BookmarkSetValue(bookmarkId, Success, true);

                            }
                            catch (Exception ex)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, "Couldn't delete Team " + myTeamName + " sucessfully. | Exception -> " + ex.Message);
                                }

                                BookmarkSetValue(bookmarkId, Success, false);
                            }
                            finally
                            {
                                // Resuming in finally lets the waiting workflow continue on both
                                // success and failure; without it the instance would stay idle on
                                // the open bookmark.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // Reached when the token cast produced null; no bookmark is created, so
                        // Success stays unset and the workflow proceeds at once.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", "Could not connect to Teams. Please check your input parameters!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures on the workflow thread, such as reading arguments or
                    // creating the bookmark; exceptions inside the delegate are handled by its own
                    // catch.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Error", "Could not delete the Team. Please check your input parameters!", context);
                    }

                    // The error faults the activity only when StopOnError is Yes; otherwise it is
                    // at most tracked and the workflow moves on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        ThrowException(context, ex, "Execute");
                    }
                }
            }
        }
    }
}
