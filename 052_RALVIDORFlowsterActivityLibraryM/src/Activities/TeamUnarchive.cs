/*
 * Unarchives an archived Microsoft Teams team through Microsoft Graph as a workflow activity.
 * Execute checks the Enabled flag and the team input and casts the connection token; with a token
 * it creates a bookmark and runs the Graph calls on BookmarkThread. The delegate resolves a
 * display name to a team ID through a groups query unless a GUID was given. It then calls the
 * unarchive endpoint, records Success and tracking data through the bookmark, and resumes the
 * bookmark in finally.
 */
#region
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Designers;
using Newtonsoft.Json.Linq;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Activities
{

    [DisplayName("Team Unarchive")]
    [CustomDescription("Activity to unarchive an archived Team. API Permissions (Application): TeamSettings.ReadWrite.All")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.up_16x16.png")]
    [ActivityTreePath("Flowster Solutions/MSTeams")]
    [ShowInToolbox(true)]
    [Designer(typeof(TeamRestoreDesigner))]
    public class TeamUnarchive : RALVIDORActivityBase
    {
        public TeamUnarchive()
        {
            // Lets the activity go idle, which is a precondition for the bookmark that Execute
            // creates before handing work to another thread.
            this._CanInduceIdle = true;
        }

        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("Connection Token")]
        [Description("Input the Connection Token that you got from the MS Teams activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }

        [RequiredArgument]
        [Category("Channel Configuration")]
        [DisplayName("Team Name / ID")]
        [Description("Enter the Name or ID of the Team, which should be unarchived. Upper/Lower case is important!")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> TeamName { get; set; }

        /// <summary>
        /// Reports true only after the unarchive call has returned without an exception inside the
        /// delegate.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Both conditions must hold; otherwise nothing runs, nothing is tracked and no
            // bookmark is created.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(this.TeamName.Get(context)))
            {
                try
                {
                    ConnectionToken connectionToken = (this.ConnectionToken.Get(context) as ConnectionToken);

                    Connector connector = new Connector(connectionToken);

                    if (connectionToken != null)
                    {
                        string teamName = this.TeamName.Get(context);

                        // Created on the workflow thread before the hand-off, so the delegate can
                        // use bookmarkId for its outputs and for the final resume.
                        string bookmarkId = this.CreateBookmark(context);

                        // teamName and connectionToken are captured by the delegate. Execute
                        // returns right after scheduling it, and the activity stays pending until
                        // the bookmark resumes.
                        this.BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                string teamId;

                                IMSTeams teamsMgmt = new MSTeam(connectionToken);

                                Guid isGuid = new Guid();

                                if (Guid.TryParse(teamName, out isGuid)) teamId = teamName;
                                else
                                {
                                    // Queries active groups provisioned as Teams whose display
                                    // name equals the input exactly. For example, O'Neil becomes
                                    // O''Neil before percent-encoding so the OData literal stays
                                    // closed.
                                    string uri = "https://graph.microsoft.com/v1.0/groups?$filter=resourceProvisioningOptions/Any(x:x eq 'Team') and (displayName eq '" + Uri.EscapeDataString(teamName.Replace("'", "''")) + "')&$select=id";

                                    // The reply is read dynamically, and its value array is
                                    // expected to hold objects with an id field, one per match.
                                    dynamic responseValues = JsonConvert.DeserializeObject<dynamic>(teamsMgmt.GetTeamsIdAsJson(uri, teamName).Result);

                                    JArray teamIds = responseValues.value;

                                    // Checked before indexing so an ambiguous name fails with a
                                    // clear message rather than acting on the first match.
                                    if (teamIds.Count > 1)
                                    {
                                        throw new Exception("Multiple Teams with the same name exist. Please use the Team ID instead of the name.");
                                    }

                                    // If nothing matched, this index throws and the catch below
                                    // writes Success false.
                                    teamId = teamIds[0]["id"].ToString();
                                }

                                // The ID is concatenated as it stands, since both branches yield a
                                // GUID-shaped string, either from the input or from Graph.
                                string startMeetingUri = "https://graph.microsoft.com/v1.0/teams/" + teamId + "/unarchive";

                                // Waits synchronously with .Result; a faulted task throws here and
                                // skips the success output.
                                var success = teamsMgmt.UnarchiveTeam(startMeetingUri).Result;

                                this.BookmarkSetValue(bookmarkId, this.Success, true);

                                this.BookmarkTrackData(bookmarkId, "Team " + teamName + " was successfully unarchived!");
                            }
                            catch (Exception ex)
                            {
                                // A failure is tracked only when TrackOutputs is Yes, and
                                // ex.Message carries the reason, including the ambiguous-name
                                // message thrown above.
                                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    this.BookmarkTrackData(bookmarkId, "Couldn't unarchive Team " + teamName + " sucessfully. | Exception -> " + ex.Message);
                                }

                                this.BookmarkSetValue(bookmarkId, this.Success, false);
                            }
                            finally
                            {
                                this.ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            this.TrackData("Error", "Could not connect to Teams. Please check your input parameters!", context);
                        }
                    }
                }
                catch (Exception ex1)
                {
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Error", "Could not delete the Team. Please check your input parameters!", context);
                    }

                    // Reached only for errors raised before BookmarkThread takes over; with
                    // StopOnError set to Yes they are rethrown through the base ThrowException.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.ThrowException(context, ex1, "Execute");
                    }
                }
            }
        }
    }
}
