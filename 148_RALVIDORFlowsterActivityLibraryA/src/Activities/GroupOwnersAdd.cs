/*
 * Adds one or more users, given as a comma-separated list of UPNs, as owners of an Azure AD group
 * found by id or by display name. Execute reads every input on the workflow thread, creates a
 * bookmark and hands the Graph work to a background thread through BookmarkThread, so the workflow
 * waits while the calls run. That thread builds group and user service clients from the connection
 * token, looks up the group id when only a name was given, then resolves and adds each owner in
 * turn and keeps one bool per owner. Outputs and tracking messages go through the bookmark id, and
 * the bookmark is resumed at the end on every path.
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
    // Management, shown in the toolbox with CreateDesigner.
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Group Owners Add")]
    [CustomDescription("Adds owners to a group in Azure Active Directory")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/Group Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(Designers.CreateDesigner))]
    #endregion MLA
    public class GroupOwnersAdd : RALVIDORActivityBase
    {

        #region Default Constructor

        /// <summary>
        /// Default constructor to implement the workflow 
        /// designer integration for this workflow activity class
        /// </summary>
        public GroupOwnersAdd() : base()
        {
            //Needed for a looping design time event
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
        /// Enter the display name of the group. Optional if GroupId is used.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Group Display Name")]
        [Description("Enter the display name of the group. Optional if GroupId is used.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> GroupDisplayName { get; set; }

        #endregion GroupDisplayName

        #region GroupId

        /// <summary>
        /// Enter the id of the group. Optional if Display Name is used
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Group ID")]
        [Description("Enter the id of the group. Optional if Display Name is used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> GroupID { get; set; }

        #endregion GroupId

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

        #endregion Inputs

        #region Outputs

        #region Success

        /// <summary>
        /// Outputs a boolean with the result. True if successful.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public OutArgument<bool> Success { get; set; }

        #endregion Success

        #endregion Outputs

        #region Protected Functions

        #region Execute Activity

        /// <summary>
        /// Execute the logic of this activity
        /// </summary>
        /// <param name="context">The activity context</param>

        protected override void Execute(NativeActivityContext context)
        {
            // Runs only when Enabled is Yes, at least one of display name or id is non-blank, and
            // Owners is non-blank. Otherwise Execute returns without a bookmark and Success is
            // left unset. When both name and id are given, the id is used and the name only
            // appears in tracking text.
            if (Enabled == YesNo.Yes.ToString() && (!string.IsNullOrWhiteSpace(GroupDisplayName.Get(context)) || !string.IsNullOrWhiteSpace(GroupID.Get(context))) && !string.IsNullOrWhiteSpace(Owners.Get(context)))
            {
                try
                {
                    // The 'as' cast yields null for any object that is not an
                    // AzureADConnectionToken, which leads to the else branch below instead of an
                    // exception.
                    AzureADConnectionToken _connectionToken = ConnectionToken.Get(context) as AzureADConnectionToken;
                    if (_connectionToken != null)
                    {
                        IEnumerable<string> owners = Owners.Get(context)?.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim());
                        // Inputs are copied into locals here because the lambda runs after Execute
                        // has returned, when the context can no longer be used to read arguments.
                        string groupname = GroupDisplayName.Get(context);
                        string groupid = GroupID.Get(context);
                        // This id is the key shared by BookmarkThread, BookmarkTrackData,
                        // BookmarkSetValue, BookmarkThrowException and ResumeBookmark, and the
                        // workflow waits on it until it is resumed.
                        string bookmarkId = CreateBookmark(context);
                        

                        // The delegate runs on a separate thread and works only with the captured
                        // locals, the activity's own properties and the bookmark id.
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, new ThreadStart(() =>
                        {
                            try
                            {
                                // Both clients are built from the same token: one for group
                                // operations and one to map UPNs to user ids. When only a name was
                                // given, the group id is then looked up by that name.
                                IAzureADGroupService _AzureADClient = new AzureADGroupService(_connectionToken);
                                IAzureADUserService _AzureADUserClient = new AzureADUserService(_connectionToken);
                                //first get the group id if needed
                                if (!string.IsNullOrWhiteSpace(groupname) && string.IsNullOrWhiteSpace(groupid))
                                    groupid = _AzureADClient.GetGroupIdByName(groupname).Result;

                                // Holds one entry per attempted owner: the AddOwnerToGroup result,
                                // or false when the lookup or the add threw.
                                List<bool> results = new List<bool>();
                                // If the name lookup returned null, or no owners were left after
                                // the split, the loop is skipped and results stays empty.
                                if (groupid != null && owners != null && owners.Count() > 0)
                                {
                                    // Owners are processed one at a time in input order, and a
                                    // failure for one does not stop the rest.
                                    foreach (string upn in owners)
                                    {
                                        try
                                        {
                                            // .Result blocks this thread until the call finishes.
                                            // A faulted task throws an AggregateException, which
                                            // the per-owner handler below catches.
                                            string user_id = _AzureADUserClient.GetUserId(upn).Result;
                                            // A false return counts as a failure for this owner
                                            // but does not throw.
                                            bool result = _AzureADClient.AddOwnerToGroup(groupid, user_id).Result;
                                            // When only an id was given, the group name in the
                                            // message falls back to a fixed text.
                                            if (TrackOutputs == YesNo.Yes.ToString() && result)
                                                BookmarkTrackData(bookmarkId, this.GetType().Name + " successfully added owner '" + upn + "' to the group '" + (groupname ?? "No group name given!") + "'!");
                                            else if (TrackOutputs == YesNo.Yes.ToString() && !result)
                                                BookmarkTrackData(bookmarkId, this.GetType().Name + " could NOT add owner '" + upn + "' to the group '" + (groupname ?? "No group name given!") + "'! Please check if the user exists and is not already owner of the group!");
                                            results.Add(result);
                                        }
                                        catch (Exception ex1)
                                        {
                                            // An exception is recorded as false and tracked with
                                            // its message, and the loop moves on to the next
                                            // owner.
                                            results.Add(false);
                                            if (TrackOutputs == YesNo.Yes.ToString())
                                                BookmarkTrackData(bookmarkId, this.GetType().Name + " -> Owner '" + upn + "' could not be added! | Exception -> " + ex1.Message);
                                        }
                                    }
                                }
                                if (TrackOutputs == YesNo.Yes.ToString())
                                {
                                    // TrueForAll on an empty list returns true, so with no owners
                                    // processed the run is reported as successful and Success is
                                    // set to true.
                                    if (results.TrueForAll(p => p))
                                        BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully!");
                                    if (!results.TrueForAll(p => p))
                                        BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully! Some owners could not be added!");
                                }
                                // Success is true only when every attempted owner was added. For
                                // example, results [true, false, true] gives false.
                                BookmarkSetValue(bookmarkId, Success, results.TrueForAll(p => p));
                            }
                            catch (Exception ex)
                            {
                                // Reached when something outside the per-owner handler throws,
                                // such as building the clients or looking up the group by name.
                                if (TrackOutputs == YesNo.Yes.ToString())
                                    BookmarkTrackData(bookmarkId, string.Format("{0} did not execute successfully. Exception -> '{1}'", this.GetType().Name, ex));
                                BookmarkSetValue(bookmarkId, Success, false);
                                // Passes the exception to the bookmark mechanism after Success has
                                // been set to false.
                                BookmarkThrowException(bookmarkId, ex);
                            }
                            finally
                            {
                                // Runs on every path so the waiting workflow resumes. Without it
                                // the instance would keep waiting on this bookmark.
                                ResumeBookmark(bookmarkId);
                            }
                        }));
                    }
                    else if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        // Without a usable token no bookmark is made. The error is tracked only
                        // when TrackOutputs is Yes; otherwise the activity ends silently.
                        TrackData("Error", GetType().Name + " could not be executed. Please check your input parameters and token!", context);
                    }
                }
                catch (Exception exc)
                {
                    // Covers failures on the workflow thread before or while the background work
                    // is started, such as reading arguments or creating the bookmark.
                    ThrowException(context, exc, "Execute");
                }
            }
        }

        #endregion Execute Activity

        #endregion Protected Functions
    }
}
