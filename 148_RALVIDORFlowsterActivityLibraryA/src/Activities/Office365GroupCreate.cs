/*
 * Creates a Microsoft 365 (Unified) group in Azure AD, then adds the listed owners and members to
 * it. Execute checks the inputs, builds the Graph Group object from them on the workflow thread,
 * creates a bookmark and runs the service calls on a background thread through BookmarkThread. On
 * that thread the group is created first. Only if the create call returns a non-null id are owners
 * and then members resolved from their UPNs and added one by one. Success and GroupId are set
 * through the bookmark. Success reflects only whether the create call returned a non-blank id, and
 * the bookmark is resumed in every case.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    #region MLA

    using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
    using Microsoft.Graph;
    using System;
    using System.Activities;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;

    // Designer metadata: toolbox icon, display name, description and tree path under Group
    // Management, with CreateDesigner as the designer.
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Office365 Group Create")]
    [CustomDescription("Create an Office365 group with the specified parameters in Azure Active Directory")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/Group Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(Designers.CreateDesigner))]
    #endregion MLA
    public class Office365GroupCreate : RALVIDORActivityBase
    {

        #region Default Constructor

        /// <summary>
        /// Default constructor to implement the workflow 
        /// designer integration for this workflow activity class
        /// </summary>
        public Office365GroupCreate() : base()
        {
            //Needed for a looping design time event
            DynamicValuesEditor.LoadValues(new string[] { VisibilityPublic, VisibilityPrivate });
            // The dropdown editor has just been given the two choices from the static fields
            // below. Visibility is a plain string set at design time, not an InArgument, so each
            // new instance starts as Public and keeps whatever the designer picks.
            Visibility = VisibilityPublic;
            // Set because Execute waits on a bookmark while the background thread runs.
            _CanInduceIdle = true;
        }

        #endregion Default Constructor

        #region Inputs

        #region RALVIDOR Default Fields

        #region ConnectionToken

        /// <summary>
        /// Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.
        /// </summary>
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }

        #endregion ConnectionToken

        #endregion RALVIDOR Default Fields

        #region GroupDisplayName

        /// <summary>
        /// Enter the display name for the new office 365 group. This name has to be unique.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Group Display Name")]
        [Description("Enter the display name for the new office 365 group. This name has to be unique.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> GroupDisplayName { get; set; }

        #endregion GroupDisplayName

        #region Description

        /// <summary>
        /// Enter the group description.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Enter the group description.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Description { get; set; }

        #endregion Description

        #region Owners

        /// <summary>
        /// Enter the group owners' UPNs. Comma seperated for multiple entries.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Owners")]
        [Description("Enter the group owners' UPNs. Comma seperated for multiple entries.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Owners { get; set; }

        #endregion Owners

        #region Members

        /// <summary>
        /// Enter the group members' UPNs. Comma seperated for multiple entries.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Members")]
        [Description("Enter the group members' UPNs. Comma seperated for multiple entries.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Members { get; set; }

        #endregion Members

        #region Visibility

        /// <summary>
        /// Choose the visibility of the office 365 group.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Visibility")]
        [Description("Choose the visibility of the office 365 group.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.DynamicValuesEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string Visibility { get; set; }

#pragma warning disable 1591
        /// <summary>
        /// These are the two strings offered in the Visibility dropdown, and the chosen one is
        /// passed unchanged into Group.Visibility.
        /// </summary>
        private static readonly string VisibilityPrivate = "Private";
        /// <summary>
        /// Public is also the value the constructor sets as the default.
        /// </summary>
        private static readonly string VisibilityPublic = "Public";
#pragma warning restore 1591

        #endregion Visibility

        #endregion Inputs

        #region Outputs

        #region Success

        /// <summary>
        /// Outputs a boolean with the SecurityGroupCreate result. True if successful.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the SecurityGroupCreate result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public OutArgument<bool> Success { get; set; }

        #endregion Success

        #region GroupId

        /// <summary>
        /// Outputs a string with the created group id result.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Group ID")]
        [Description("Outputs a string with the created group id result.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public OutArgument<string> GroupId { get; set; }

        #endregion GroupId

        #endregion Outputs

        #region Protected Functions

        #region Execute Activity

        /// <summary>
        /// Execute the logic of this activity
        /// </summary>
        /// <param name="context">The activity context</param>

        protected override void Execute(NativeActivityContext context)
        {
            // Requires Enabled to be Yes and both GroupDisplayName and Description to be
            // non-blank. Owners and Members are not checked here, so a null list just means no one
            // is added. Otherwise Execute returns without a bookmark and neither output is set.
            if (Enabled == YesNo.Yes.ToString() && !(string.IsNullOrWhiteSpace(GroupDisplayName.Get(context)) || string.IsNullOrWhiteSpace(Description.Get(context))))
            {
                try
                {
                    // The 'as' cast yields null for any other object type, which leads to the else
                    // branch below rather than an exception.
                    AzureADConnectionToken _connectionToken = ConnectionToken.Get(context) as AzureADConnectionToken;
                    if (_connectionToken != null)
                    {
                        IEnumerable<string> owners = Owners.Get(context)?.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim());
                        IEnumerable<string> members = Members.Get(context)?.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim());


                        // 'Unified' in GroupTypes marks the new group as a Microsoft 365 group in
                        // Microsoft Graph.
                        List<string> group_types = new List<string>() {
                            "Unified"
                        };

                        // Built on the workflow thread because its values come from context
                        // arguments. MailNickname drops only spaces, e.g. 'Sales Team EU' becomes
                        // 'SalesTeamEU', and any other characters are kept as typed.
                        Microsoft.Graph.Group NewGroup = new Microsoft.Graph.Group
                        {
                            DisplayName = GroupDisplayName.Get(context),
                            Description = Description.Get(context),
                            SecurityEnabled = true,
                            MailEnabled = true,
                            MailNickname = GroupDisplayName.Get(context).Replace(" ", ""),
                            Visibility = Visibility,
                            GroupTypes = group_types
                        };

                        // This id links the background thread, tracking, output values and the
                        // final resume, and the workflow waits on it.
                        string bookmarkId = CreateBookmark(context);


                        // The delegate runs after Execute has returned and uses only the captured
                        // locals, the NewGroup object, the activity's properties and the bookmark
                        // id.
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, new ThreadStart(() =>
                        {
                            try
                            {
                                // Both clients share the token: one for creating the group and
                                // adding to it, and one to turn UPNs into user ids.
                                IAzureADGroupService _AzureADClient = new AzureADGroupService(_connectionToken);
                                IAzureADUserService _AzureADUserClient = new AzureADUserService(_connectionToken);
                                // Creates the group and blocks for the result. A non-null value is
                                // treated as the new group's id and is used for every add call and
                                // for the GroupId output.
                                string NewGrouperror = _AzureADClient.CreateSecurityGroup(NewGroup).Result;

                                // When the create call returns null, the owner and member steps
                                // are skipped and the run is reported as failed below.
                                if (NewGrouperror != null)
                                {
                                    // Tracked right after creation so the id is recorded even if
                                    // later adds fail.
                                    if (TrackOutputs == YesNo.Yes.ToString())
                                        BookmarkTrackData(bookmarkId, this.GetType().Name + " successfully created group '" + NewGroup.DisplayName + "' wit the id '" + NewGrouperror + "'");
                                    //Add owners
                                    if (owners != null && owners.Count() > 0)
                                    {
                                        // Owners are added before members, and each UPN is
                                        // resolved to a user id first.
                                        foreach (string upn in owners)
                                        {
                                            // Each owner has its own try block so one bad UPN does
                                            // not stop the others. These results are only tracked,
                                            // not collected, and do not affect Success.
                                            try
                                            {
                                                // .Result blocks this thread. A faulted lookup
                                                // surfaces as an AggregateException, which the catch
                                                // below handles.
                                                string user_id = _AzureADUserClient.GetUserId(upn).Result;
                                                // A false return means the owner was not added. It
                                                // is tracked when TrackOutputs is Yes and otherwise
                                                // ignored.
                                                bool result = _AzureADClient.AddOwnerToGroup(NewGrouperror, user_id).Result;
                                                if (TrackOutputs == YesNo.Yes.ToString() && result)
                                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " successfully added owner '" + upn + "' to the group '" + NewGroup.DisplayName + "'!");
                                                else if (TrackOutputs == YesNo.Yes.ToString() && !result)
                                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " could NOT add owner '" + upn + "' to the group '" + NewGroup.DisplayName + "'! Please check if the user exists and is not already owner of the group!");
                                            }
                                            catch (Exception ex1)
                                            {
                                                // The exception message is appended to the tracking
                                                // text, and nothing else records this failure.
                                                if (TrackOutputs == YesNo.Yes.ToString())
                                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " could NOT add owner '" + upn + "' to the group '" + NewGroup.DisplayName + "'! Please check if the user exists and is not already an owner of the group! | Exception -> " + ex1.Message);
                                            }
                                        }
                                    }
                                    //Add members
                                    if (members != null && members.Count() > 0)
                                    {
                                        // Members follow the same pattern against
                                        // AddMemberToGroup, again without affecting Success.
                                        foreach (string upn in members)
                                        {
                                            try
                                            {
                                                // A user listed as both owner and member is looked
                                                // up once in each loop.
                                                string user_id = _AzureADUserClient.GetUserId(upn).Result;
                                                bool result = _AzureADClient.AddMemberToGroup(NewGrouperror, user_id).Result;
                                                if (TrackOutputs == YesNo.Yes.ToString() && result)
                                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " successfully added member '" + upn + "' to the group '" + NewGroup.DisplayName + "'!");
                                                else if (TrackOutputs == YesNo.Yes.ToString() && !result)
                                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " could NOT add member '" + upn + "' to the group '" + NewGroup.DisplayName + "'! Please check if the user exists and is not already a member of the group!");
                                            }
                                            catch (Exception ex1)
                                            {
                                                // As for owners, a failed member is only tracked,
                                                // and the loop continues with the next UPN.
                                                if (TrackOutputs == YesNo.Yes.ToString())
                                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " could NOT add member '" + upn + "' to the group '" + NewGroup.DisplayName + "'! Please check if the user exists and is not already a member of the group! | Exception -> " + ex1.Message);
                                            }
                                        }
                                    }
                                }

                                // Success depends only on the create call: a non-blank id counts
                                // as success even if some owners or members could not be added.
                                bool NewGroupresult = !string.IsNullOrWhiteSpace(NewGrouperror);

                                // One summary message follows the per-user messages, chosen by the
                                // same flag that sets Success.
                                if (TrackOutputs == YesNo.Yes.ToString() && NewGroupresult)
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully!");
                                else if (TrackOutputs == YesNo.Yes.ToString() && !NewGroupresult)
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully!");

                                // Outputs are written through the bookmark because the activity
                                // context is not available on this thread.
                                BookmarkSetValue(bookmarkId, Success, NewGroupresult);
                                // When no id came back, GroupId becomes an empty string rather
                                // than null.
                                BookmarkSetValue(bookmarkId, GroupId, NewGrouperror ?? string.Empty);
                            }
                            catch (Exception ex)
                            {
                                // Any exception not caught per user, such as one from client setup
                                // or the create call, lands here.
                                if (TrackOutputs == YesNo.Yes.ToString())
                                    BookmarkTrackData(bookmarkId, string.Format("{0} did not execute successfully. Exception -> '{1}'", this.GetType().Name, ex));
                                // Both outputs are reset to failure values. The exception is not
                                // rethrown, so the workflow goes on with Success false and GroupId
                                // empty.
                                BookmarkSetValue(bookmarkId, Success, false);
                                BookmarkSetValue(bookmarkId, GroupId, string.Empty);
                            }
                            finally
                            {
                                // Runs on every path so the waiting workflow resumes. Without it
                                // the instance would stay blocked on this bookmark.
                                ResumeBookmark(bookmarkId);
                            }
                        }));
                    }
                    else if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        // Without a usable token no bookmark is made and no output is set. The
                        // error is tracked only when TrackOutputs is Yes.
                        TrackData("Error", GetType().Name + " could not be executed. Please check your input parameters and token!", context);
                    }
                }
                catch (Exception exc)
                {
                    // Covers failures on the workflow thread, such as reading arguments, building
                    // NewGroup or creating the bookmark, before the background work takes over.
                    ThrowException(context, exc, "Execute");
                }
            }
        }

        #endregion Execute Activity

        #endregion Protected Functions
    }
}
