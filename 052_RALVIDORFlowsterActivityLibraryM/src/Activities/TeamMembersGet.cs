/*
 * Looks up the members of a Microsoft Teams team through Microsoft Graph and returns them in two
 * shapes: a collection of key/value collections and a collection of dictionaries. Execute checks
 * the Enabled flag and the team name, reads the connection token, then creates a bookmark and runs
 * the Graph calls on a background thread through BookmarkThread. On that thread a team name is
 * resolved to a team id unless it already parses as a GUID. The team's members are then listed,
 * and each member's user record is fetched for its user principal name. Outputs are set through
 * the bookmark, and the finally block resumes the bookmark whether or not the lookup succeeded.
 */
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Designers;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using System;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Activities
{
	/// <summary>
	/// Class to get the members of a Team. Part of the ActivityLibrary.MSTeams.
	/// </summary>
	[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
	[DisplayName("Team Members Get")]
	[CustomDescriptionAttribute("Returns a list of Team members. API Permissions (Application) TeamMember.Read.Group, ChannelMember.Read.All, ChannelMember.ReadWrite.All.")]
	[ActivityTreePath("Flowster Solutions/MSTeams")]
	[ShowInToolbox(true)]
	[Designer(typeof(TokenGetDesigner))]
	public class TeamMembersGet : RALVIDORActivityBase
    {

		/// <summary>
		/// Constructor for the TeamMembersGet Activity
		/// Allows the activity to induce idle.
		/// </summary>
		public TeamMembersGet()
        {
            // Set because Execute creates a bookmark and waits for the background work to resume
            // it.
            _CanInduceIdle = true;
        }
		/// <summary>
		/// This method does the processing required by this activity
		/// </summary>
		/// <param name="context">NativeActivityContext object of the current workflow instance</param>
		protected override void Execute(NativeActivityContext context)
		{
			// A disabled activity or a blank team name returns before any bookmark is created, so
			// the activity ends without setting either output.
			if (Enabled != YesNoEditor.YesNo.Yes.ToString() || string.IsNullOrWhiteSpace(TeamName.Get(context)))
			{
				return;
			}

			ConnectionToken token = null;
			string teamName;


			try
			{
				// The as cast gives null when the argument holds some other type, which leads to
				// the error branch below instead of throwing.
				token = ConnectionToken.Get(context) as ConnectionToken;
				Connector connector = new Connector(token);

				// Read here during Execute, so the background lambda captures a plain string
				// instead of using the context later.
				teamName = TeamName.Get(context);

				if (token != null)
				{
					// Every Bookmark* call inside the lambda uses this id to send values, tracking
					// data and the final resume back to this activity instance.
					string bookmarkId = CreateBookmark(context);

					BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
					{
						try
						{
							// MSGraph client
							IMSTeams msTeams = new MSTeam(token);

							string teamId = "";

							//if teamname or ID is specified
							if (Guid.TryParse(teamName, out Guid guid))
							{
								// Any input that parses as a GUID is used directly as the team id,
								// so no name lookup happens for it.
								teamId = teamName;
							}
							else
							{
								// Filters groups provisioned as Teams by exact display name and
								// selects only the id; single quotes are doubled for the OData
								// string literal, so O'Brien becomes O''Brien.
								string gurlChannel = "https://graph.microsoft.com/v1.0/groups?$filter=resourceProvisioningOptions/Any(x:x eq 'Team') and (displayName eq '" + teamName.Replace("'", "''") + "')&$select=id";
								// .Result blocks the background thread until the Graph call
								// finishes.
								var teamResult = JsonConvert.DeserializeObject<dynamic>(msTeams.GetTeamsIdAsJson(gurlChannel, teamName).Result); //Get the team Id of the specified teamname from Graph
								var results = teamResult.value;
								// Two or more matches throw here, and zero matches fail at
								// results[0]; both end in the catch below, which sets both outputs
								// to null.
								if (results.Count > 1)
								{
									throw new Exception("Multiple Teams with the same name exist. Please use the Team ID instead of the name.");
								}
								var id = results[0]["id"];
								teamId = id.ToString();
							}

							string gurlMembers = "https://graph.microsoft.com/v1.0/teams/" + teamId + "/members";
							var teamMembersResult = JsonConvert.DeserializeObject<dynamic>(msTeams.GetChannelMembers(gurlMembers).Result); //Get the Users from that Team

							var users = teamMembersResult.value;
							
							Collection<Collection<KeyValuePair<string, string>>> preMemberCollection = new Collection<Collection<KeyValuePair<string, string>>>();
							Collection<Dictionary<string, string>> memberDictionary = new Collection<Dictionary<string, string>>();
							// Each member causes one more Graph request for its user record, so a
							// team of 20 members costs 20 user calls after the members call.
							foreach (var user in users)
							{
								
                                string gurlUsers = "https://graph.microsoft.com/v1.0/users/" + user["userId"];
								var userResult = JsonConvert.DeserializeObject<dynamic>(msTeams.GetTeamMembers(gurlUsers).Result);
								string upn = userResult.userPrincipalName;
								Collection<KeyValuePair<string, string>> member = new Collection<KeyValuePair<string, string>>();
								Dictionary<string, string> tmpdic = new Dictionary<string, string>();

								member.Add(new KeyValuePair<string, string>("id", user["id"].ToString()));
								// With a single string argument, String.Join returns that string
								// unchanged, so roles holds the JSON text of the roles array.
								string roles = String.Join(",", user["roles"].ToString());
								member.Add(new KeyValuePair<string, string>("roles", roles));
								member.Add(new KeyValuePair<string, string>("displayName", user["displayName"].ToString()));
								member.Add(new KeyValuePair<string, string>("userId", user["userId"].ToString()));
								member.Add(new KeyValuePair<string, string>("email", user["email"].ToString()));
								member.Add(new KeyValuePair<string, string>("userPrincipalName", upn));

								// Both outputs receive the same six fields in the same order, one
								// entry per member.
								preMemberCollection.Add(member);

								tmpdic.Add("id", user["id"].ToString());
								tmpdic.Add("roles", roles);
								tmpdic.Add("displayName", user["displayName"].ToString());
								tmpdic.Add("userId", user["userId"].ToString());
								tmpdic.Add("email", user["email"].ToString());
								tmpdic.Add("userPrincipalName", upn);

								memberDictionary.Add(tmpdic);

								// When tracking is on, each member writes six lines plus a
								// separator line.
								if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
								{
									BookmarkTrackData(bookmarkId, "id : " + user["id"].ToString());
									BookmarkTrackData(bookmarkId, "roles : " + roles);
									BookmarkTrackData(bookmarkId, "displayName : " + user["displayName"].ToString());
									BookmarkTrackData(bookmarkId, "userId : " + user["userId"].ToString());
									BookmarkTrackData(bookmarkId, "email : " + user["email"].ToString());
									BookmarkTrackData(bookmarkId, "userPrincipalName : " + upn);
									BookmarkTrackData(bookmarkId, "##############################");
								}
							}

							// Set out args.
							BookmarkSetValue(bookmarkId, MembersCollection, preMemberCollection);
							// Set out args.
							BookmarkSetValue(bookmarkId, MembersDictionary, memberDictionary);
						}
						catch (Exception ex)
						{
							// Any failure on the background thread, including a failure for a
							// single member, replaces both outputs with null, so later steps never
							// receive a partial list.
							if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
							{
								BookmarkTrackData(bookmarkId, "Couldn't retrive Team Members sucessfully. | Exception -> " + ex.Message);
							}
							BookmarkSetValue(bookmarkId, MembersCollection, null);
							BookmarkSetValue(bookmarkId, MembersDictionary, null);
						}
						finally
						{
							// Resuming in finally keeps the workflow from waiting forever when the
							// Graph calls throw.
							ResumeBookmark(bookmarkId);
						}
					});
				}
				else
				{
					// Without a token no bookmark is created, and both outputs are left unset.
					if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
						TrackData("Error", "Could not connect to Teams. Please check your input parameters!", context);
				}
			}
			catch (Exception ex)
			{
				// Only exceptions raised on the workflow thread before the bookmark thread starts
				// reach this handler. Errors inside the lambda are handled by its own catch.
				if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
					TrackData("Error", "Could not connect to Teams. Please check your input parameters!", context);

				// Unless StopOnError is Yes, the exception is swallowed and the workflow
				// continues.
				if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
				{
					ThrowException(context, ex, "Execute");
				}
			}
		}

        #region Activity Properties
        /// <summary>
        /// Connection Token from the TokenGet activity
        /// </summary>
        [RequiredArgument]
        [DisplayName("Connection Token")]
        [Category("Connection")]
        [Description("Input the Connection Token that you got from the MS Teams activity 'TokenGet'.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> ConnectionToken { get; set; }

        /// <summary>
        /// Input Name or ID of the Team
        /// </summary>
        [RequiredArgument]
        [DisplayName("Team Name / ID")]
        [Category("Parameter")]
        [Description("Enter the Name or ID of the Team. Upper/Lower case is important!")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<string> TeamName { get; set; }

		/// <summary>
        /// OutArgument for the Team Members as Collection.
        /// </summary>
        [DisplayName("Members as Collection")]
        [Category("Read-Only Output")]
        [Description("Outputs collection (of collection (of keyvaluepair<string,string>)) of Team Members. The collection (of keyvaluepair<string,string>) include the user attributes id, roles, displayName, userId, email and can be accessed by the get keyvaluepair activity. The main collection can be accessed by the index or the custom for each activity.")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public OutArgument<Collection<Collection<KeyValuePair<string, string>>>> MembersCollection { get; set; }

		/// <summary>
		/// OutArgument for the Team Members as Dictionary.
		/// </summary>
		[DisplayName("Members as Dictionary")]
		[Category("Read-Only Output")]
		[Description("Outputs collection (of Dictionary<string,Object>) of Team Members. The Dictionary Values can be accessed by the Keyname / Propertyname example: variable(<index>)(\"Propertyname\"). The main collection can be accessed by the index or the custom for each activity.")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public OutArgument<Collection<Dictionary<string,string>>> MembersDictionary { get; set; }
		#endregion
	}
}
