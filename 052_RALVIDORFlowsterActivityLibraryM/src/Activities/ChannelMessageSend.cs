/*
 * Workflow activity that posts a text message to a Microsoft Teams channel through the Microsoft
 * Graph API. Execute reads the inputs while the workflow context is available, then hands the
 * network work to a background thread tied to a bookmark, and the workflow waits until that thread
 * resumes it. The background work finds the team id among the user's joined teams, then the
 * channel id inside that team, then posts the message and writes the outcome to Success. The
 * connection token is expected to come from the TokenGet activity, and a value of any other type
 * is treated as a missing token.
 */
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Designers;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Windows;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Activities
{  
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName(@"Channel Message Send")]
    [CustomDescriptionAttribute("Activity to send a messaga to a Teams channel or chat.")]
    [ActivityTreePath("Flowster Solutions/MSTeams")]
    [ShowInToolbox(true)]
    [Designer(typeof(ChannelMessageSendDesigner))]
    
    public class ChannelMessageSend : RALVIDORActivityBase
    {
        #region Inputs

        /// <summary>
        /// Typed as object so it can bind to TokenGet's object output; Execute casts it back to
        /// ConnectionToken, and a bound value of another type becomes null.
        /// </summary>
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("Connection Token")]
        [Description("Input the Connection Token that you got from the MS Teams activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Message")]
        [Description("Enter the message you want to send.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Message { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Teams Name")]
        [Description("Enter the name of the team you want to send the message to. Upper/Lower case is important.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> TeamsName { get; set; }

        /// <summary>
        /// Looked up only within the team found from TeamsName; the value "Allgemein" is replaced
        /// by "General" before that lookup.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Channel Name")]
        [Description("Enter the channel name you want to send the message to.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ChannelName { get; set; }
        #endregion

        #region Outputs

        /// <summary>
        /// Set from the background thread through BookmarkSetValue: true only when SendMessage
        /// reports success, false after a failed send or any exception there, and left unset when
        /// the activity is disabled, the message is blank or the token is missing.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }
        #endregion

        #region Constructor
        public ChannelMessageSend()
        {
            // Allows the activity to idle, which fits Execute leaving its work on a bookmark that
            // another thread resumes later.
            _CanInduceIdle = true;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// When implemented in a derived class, performs the execution of the activity.
        /// </summary>
        /// <param name="context"><see cref="T:System.Activities.NativeActivityContext"/> for the current activity.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Runs only when Enabled holds the text "Yes" and Message has non-whitespace content;
            // otherwise Execute returns without tracking anything or setting Success.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString() && !String.IsNullOrWhiteSpace(Message.Get(context)))
            {
                try
                {
                    // The as cast yields null instead of throwing when the bound value is not a
                    // ConnectionToken, which leads to the tracking-only else branch below.
                    ConnectionToken connectionToken = ConnectionToken.Get(context) as ConnectionToken;
                    IConnector connection = new Connector(connectionToken);
                    // Inputs are copied into locals here, and the background lambda captures these
                    // locals rather than reading from the context.
                    string message = Message.Get(context);
                    string channelName = ChannelName.Get(context);
                    string teamsName = TeamsName.Get(context);

                    if (connectionToken != null)
                    {
                        // From here on the outcome is reported by bookmark id rather than through
                        // the context: the lambda tracks data, sets Success and resumes the
                        // bookmark using that id.
                        string bookmarkId = CreateBookmark(context);

                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, new ThreadStart(() =>
                        {
                            try
                            {
                                IMSTeams msTeams = new MSTeam(connectionToken);
                                string requestStringTeam = "https://graph.microsoft.com/v1.0/me/joinedTeams";
                                // .Result blocks this background thread until the lookup finishes;
                                // if the task faults, the exception surfaces here and reaches the
                                // catch below.
                                string teamsId = msTeams.GetTeamsId(requestStringTeam, teamsName).Result;
                                string requestStringChannel = "https://graph.microsoft.com/v1.0/teams/" + teamsId + "/channels/";
                                // Example: a ChannelName of "Allgemein" is passed to GetChannelId
                                // as "General"; every other name is used exactly as entered.
                                if (channelName == "Allgemein")
                                {
                                    channelName = "General";
                                }
                                string channelId = msTeams.GetChannelId(requestStringChannel, channelName).Result;
                                string requestStringMessage = "https://graph.microsoft.com/v1.0/teams/" + teamsId + "/channels/" + channelId + "/messages";

                                Dictionary<string, string> body = new Dictionary<string, string>();
                                body.Add("content", message);

                                // Nested dictionaries give the request shape, so a message "Hi"
                                // serializes to {"body":{"content":"Hi"}}; the camel-case resolver
                                // leaves these already lower-case keys as they are.
                                var json_content_message = new Dictionary<string, object> {
                                    { "body", body}
                                };

                                var contentMessage = new StringContent(JsonConvert.SerializeObject(json_content_message, new JsonSerializerSettings
                                {
                                    ContractResolver = new CamelCasePropertyNamesContractResolver(),
                                }), Encoding.UTF8, "application/json");

                                bool erg = msTeams.SendMessage(requestStringMessage, contentMessage).Result;

                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && erg == true)
                                {
                                    BookmarkTrackData(bookmarkId, "ChannelMessageSend did execute successfully. The message was successfully send!");
                                }
                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && erg == false)
                                {
                                    BookmarkTrackData(bookmarkId, "ChannelMessageSend did NOT execute successfully. The message was NOT send!");
                                }

                                BookmarkSetValue(bookmarkId, Success, erg);
                            }
                            catch (Exception ex)
                            {
                                // Failures inside the thread are not thrown to the workflow,
                                // whatever StopOnError says: the full exception text is tracked
                                // when TrackOutputs is "Yes" and Success becomes false.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, string.Format("{0} did not execute successfully. |Exception -> '{1}'", "ChannelMessageSend", ex));
                                }

                                BookmarkSetValue(bookmarkId, Success, false);
                            }
                            finally
                            {
                                // Resuming in finally lets the waiting workflow continue after
                                // success and after failure alike.
                                ResumeBookmark(bookmarkId);
                            }
                        }));
                    }
                    else
                    {
                        // No bookmark is created on this path, so Success stays unset and only the
                        // optional tracking entry reports the problem.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", "ChannelMessageSend could not be updated. Please check your input parameters!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches exceptions raised before the background thread starts, such as while
                    // reading inputs or constructing the Connector; they reach ThrowException only
                    // when StopOnError is "Yes" and are otherwise dropped after optional tracking.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Error", "ChannelMessageSend could not be updated. Please check your input parameters!", context);
                    }

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        ThrowException(context, ex, "Execute");
                    }
                }
            }
        }
        #endregion
    }
}
