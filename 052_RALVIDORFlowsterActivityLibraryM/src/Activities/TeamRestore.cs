/*
 * Restores a deleted Microsoft Teams team from the Graph directory's deleted items as a workflow
 * activity. Execute validates the Enabled flag, the team input and the connection token, then
 * creates a bookmark and runs the Graph work on BookmarkThread. That delegate looks up the deleted
 * group's ID by display name unless a GUID was given, posts the restore request and sets Success.
 * It resumes the bookmark whether or not the work failed. Failures before the hand-off are handled
 * by the outer catch and StopOnError.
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

    [DisplayName("Team Restore")]
    [CustomDescription("Activity to restore a deleted Team. API Permissions (Application): Application.ReadWrite.All")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.up_16x16.png")]
    [ActivityTreePath("Flowster Solutions/MSTeams")]
    [ShowInToolbox(true)]
    [Designer(typeof(TeamRestoreDesigner))]
    public class TeamRestore : RALVIDORActivityBase
    {
        public TeamRestore()
        {
            this._CanInduceIdle = true;
        }

        /// <summary>
        /// Declared as object so any workflow variable can be bound; only an actual ConnectionToken
        /// instance lets the restore run.
        /// </summary>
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
        [Description("Enter the Name or ID of the Team, where you want to add the Channel. Upper/Lower case is important!")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> TeamName { get; set; }

        /// <summary>
        /// Set only from inside the background delegate: true once the restore call returns, false
        /// after any exception. It is left unset when Execute skips the work or has no token.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(this.TeamName.Get(context)))
            {
                try
                {
                    ConnectionToken connectionToken = (this.ConnectionToken.Get(context) as ConnectionToken);

                    Connector connector = new Connector(connectionToken);

                    if (connectionToken != null)
                    {
                        string teamName = this.TeamName.Get(context);

                        // The activity stays pending on this bookmark until ResumeBookmark runs in
                        // the delegate's finally block.
                        string bookmarkId = this.CreateBookmark(context);

                        this.BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                string teamId;

                                IMSTeams teamsMgmt = new MSTeam(connectionToken);

                                Guid isGuid = new Guid();

                                // A display name written in GUID format is therefore used as an ID
                                // and never searched for.
                                if (Guid.TryParse(teamName, out isGuid)) teamId = teamName;
                                else
                                {
                                    // The search targets deleted items cast to
                                    // microsoft.graph.group, so only groups in the deleted items
                                    // container are found, not active teams. The name is
                                    // quote-escaped for OData and then percent-encoded.
                                    string uri = "https://graph.microsoft.com/v1.0/directory/deletedItems/microsoft.graph.group?$filter=resourceProvisioningOptions/Any(x:x eq 'Team') and (displayName eq '" + Uri.EscapeDataString(teamName.Replace("'", "''")) + "')&$select=id";

                                    dynamic responseValues = JsonConvert.DeserializeObject<dynamic>(teamsMgmt.GetDeletedTeam(uri).Result);

                                    JArray teamIds = responseValues.value;

                                    // Several deleted teams can share a name, so instead of
                                    // picking one the lookup fails and the ID must be given.
                                    if (teamIds.Count > 1)
                                    {
                                        throw new Exception("Multiple Teams with the same name exist. Please use the Team ID instead of the name.");
                                    }

                                    // An empty result makes this index throw, which the catch
                                    // turns into Success false.
                                    teamId = teamIds[0]["id"].ToString();
                                }

                                // The restore call addresses the item by its deleted-items ID,
                                // which for a GUID input is the text the user typed.
                                string startMeetingUri = "https://graph.microsoft.com/v1.0/directory/deletedItems/" + teamId + "/restore";

                                var success = teamsMgmt.RestoreTeam(startMeetingUri).Result;

                                this.BookmarkSetValue(bookmarkId, this.Success, true);

                                this.BookmarkTrackData(bookmarkId, "Team " + teamName + " was successfully restored!");
                            }
                            catch (Exception ex)
                            {
                                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    this.BookmarkTrackData(bookmarkId, "Couldn't restore Team " + teamName + " sucessfully. | Exception -> " + ex.Message);
                                }

                                // Success false is written even when TrackOutputs is off, so the
                                // output reflects the outcome once the delegate has run.
                                this.BookmarkSetValue(bookmarkId, this.Success, false);
                            }
                            finally
                            {
                                // Resuming in finally means a thrown error still releases the
                                // waiting workflow instead of leaving it idle.
                                this.ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // With no usable token no bookmark is created, so the activity completes
                        // right away with Success unset.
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

                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.ThrowException(context, ex1, "Execute");
                    }
                }
            }
        }
    }
}
