/*
 * Creates an Azure AD security group from the activity's arguments, then adds owners and members
 * to it. Execute validates the inputs and builds a Microsoft.Graph.Group synchronously, including
 * the dynamic-membership settings and rule checks. Only then does it create a bookmark and hand
 * the Graph calls to BookmarkThread. The callback creates the group with the assigned roles,
 * resolves each owner and member UPN to a user id, adds them one by one, and reports Success and
 * GroupId through the bookmark. ResumeBookmark in the finally block returns control to the
 * workflow. Validation failures before the bookmark exist are tracked and end the activity without
 * setting outputs.
 */
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    /// <summary>
    /// Designer-facing activity; the attributes control where it appears in the toolbox and which
    /// designer renders it.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Security Group Create")]
    [CustomDescription("Create a security group with the specified parameters in Azure Active Directory")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/Group Management")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(Designers.CreateDesigner))]
    public class SecurityGroupCreate : RALVIDORActivityBase
    {
        /// <summary>
        /// The three membership choices offered in the designer; Execute compares MembershipType
        /// against these exact strings.
        /// </summary>
        private static readonly string MembershipAssigned = "Assigned";
        private static readonly string MembershipDynamicUser = "Dynamic User";
        private static readonly string MembershipDynamicDevice = "Dynamic Device";

        /// <summary>
        /// Typed as object; Execute only proceeds when the bound value is an
        /// AzureADConnectionToken.
        /// </summary>
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Group Display Name")]
        [Description("Enter the display name for the new security group.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupDisplayName { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Enter the group description.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Description { get; set; }

        /// <summary>
        /// Parsed as a comma-separated list; blank pieces between commas are dropped and each name
        /// is trimmed before lookup.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Owners")]
        [Description("Enter the group owners' UPNs. Comma seperated for multiple entries.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Owners { get; set; }

        [Category("Parameters")]
        [DisplayName("Members")]
        [Description("Enter the group members' UPNs. Comma seperated for multiple entries.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Members { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Visibility")]
        [Description("Choose the visibility of the security group. Private or Public.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(PropertyValueEditor))]
        public InArgument<string> Visibility { get; set; }

        /// <summary>
        /// A plain string, not an InArgument, so it is fixed at design time and cannot come from a
        /// workflow variable.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Membership Type")]
        [Description("Sets the membership type.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(DynamicValuesEditor), typeof(DialogPropertyValueEditor))]
        public string MembershipType { get; set; }

        /// <summary>
        /// Compared against the literal "false"; every other value makes the group role-assignable.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Is Assignable")]
        [Description("Enter true if group should be assignable to roles. Else false. You cannot change this property later.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Assignable { get; set; }

        /// <summary>
        /// Only read when MembershipType is not Assigned, where it is checked against the chosen
        /// type and then has its single quotes rewritten.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Membership Rule")]
        [Description("Enter the membership rules for this group here. Only for non-assigned membership types. Example: (user.department -contains 'Development') and (user.country -contains 'Germany'). (If Dynamic device: (device.accountEnabled - eq true))")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MembershipRule { get; set; }

        [Category("Parameters")]
        [DisplayName("Assigned Roles")]
        [Description("Enter the assigned roles. Comma seperated for multiple entries.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AssignedRoles { get; set; }

        /// <summary>
        /// True only when the group was created with a non-blank id; owner or member failures do
        /// not change it.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the SecurityGroupCreate result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Group ID")]
        [Description("Outputs a string with the created group id result.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> GroupId { get; set; }

        public SecurityGroupCreate()
        {
            // Fills the DynamicValuesEditor dropdown with the three membership options and then
            // sets the design-time defaults: Assigned membership, non-assignable, Public.
            DynamicValuesEditor.LoadValues(new[] { MembershipAssigned, MembershipDynamicUser, MembershipDynamicDevice });
            this.MembershipType = MembershipAssigned;
            this.Assignable = "false";
            this.Visibility = "Public";
            // Execute waits on a bookmark, which requires the activity to be able to go idle.
            this._CanInduceIdle = true;
        }
        protected override void Execute(NativeActivityContext context)
        {
            // If Enabled is not Yes, or the display name or description is blank, the activity
            // does nothing at all, with no tracking and no outputs.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString()
                && !string.IsNullOrWhiteSpace(GroupDisplayName.Get(context))
                && !string.IsNullOrWhiteSpace(Description.Get(context)))
            {
                try
                {
                    var token = ConnectionToken.Get(context) as AzureADConnectionToken;
                    if (token != null)
                    {
                        IEnumerable<string> owners = Owners.Get(context)?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)?.Select(p => p.Trim());
                        IEnumerable<string> members = Members.Get(context)?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)?.Select(p => p.Trim());
                        // Materialised into a list here so CreateSecurityGroup gets a concrete
                        // collection; it stays null when no roles were given.
                        List<string> assignedRoles = AssignedRoles.Get(context)?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).ToList();
                        Dictionary<string, Object> additionalData = new Dictionary<string, object> { { "isAssignableToRole", true } };
                        // Only the exact lowercase "false" turns role assignability off; "False"
                        // or "no" leave isAssignableToRole true.
                        if (Assignable.Get(context).Equals("false"))
                            additionalData = new Dictionary<string, object> { { "isAssignableToRole", false } };
                        List<string> dynamicMembership = new List<string> { "DynamicMembership" };
                        // Security enabled with mail disabled; MailNickname is the display name
                        // without spaces, e.g. "Sales Team EU" becomes "SalesTeamEU".
                        var newGroup = new Microsoft.Graph.Group
                        {
                            DisplayName = GroupDisplayName.Get(context),
                            Description = Description.Get(context),
                            SecurityEnabled = true,
                            MailEnabled = false,
                            MailNickname = GroupDisplayName.Get(context).Replace(" ", ""),
                            Visibility = Visibility.Get(context),
                            AdditionalData = additionalData
                        };
                        // Both Dynamic User and Dynamic Device take this branch; Assigned groups
                        // get no group types, processing state or rule.
                        if (!MembershipType.Equals(MembershipAssigned))
                        {
                            newGroup.GroupTypes = dynamicMembership;
                            newGroup.MembershipRuleProcessingState = "On";
                            // A rule that mentions "user." is rejected for a device group, and the
                            // check below rejects "device." for a user group. The error is tracked
                            // whatever TrackOutputs says, and the early return happens before any
                            // bookmark exists, so Success and GroupId stay unset.
                            if (MembershipRule.Get(context).Contains("user.") && MembershipType.Equals(MembershipDynamicDevice))
                            {
                                TrackData("Error", GetType().Name + " could not be created. The Membership Rules are not allowed for this Membership Type!", context);
                                return;
                            }
                            if (MembershipRule.Get(context).Contains("device.") && MembershipType.Equals(MembershipDynamicUser))
                            {
                                TrackData("Error", GetType().Name + " could not be created. The Membership Rules are not allowed for this Membership Type!", context);
                                return;
                            }
                            // Single quotes become double quotes, e.g. (user.department -contains
                            // 'Development') is sent with "Development" in double quotes.
                            newGroup.MembershipRule = MembershipRule.Get(context).Replace("'", @"""");
                        }
                        // Everything above ran synchronously; from here on the Graph calls run in
                        // the BookmarkThread callback, which captures newGroup, owners, members
                        // and assignedRoles.
                        string bookmarkId = CreateBookmark(context);
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                // Both services share the same token; the user service is only
                                // used to turn UPNs into object ids.
                                IAzureADGroupService azureADGroupService = new AzureADGroupService(token);
                                IAzureADUserService azureADUserService = new AzureADUserService(token);
                                // Blocks on the async create; a null id is treated as "not
                                // created" and handled in the else branch.
                                var groupId = azureADGroupService.CreateSecurityGroup(newGroup, assignedRoles).Result;
                                if (groupId != null)
                                {
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                        BookmarkTrackData(bookmarkId, this.GetType().Name + " successfully created group '" + newGroup.DisplayName + "' wit the id '" + groupId + "'");
                                    // Owners are added before members. Each owner has its own
                                    // try/catch, so one failed lookup or add is tracked and the
                                    // loop moves on to the next owner.
                                    if (owners?.Count() > 0)
                                        foreach (var owner in owners)
                                        {
                                            try
                                            {
                                                // The UPN is resolved to an object id first; a
                                                // failed lookup throws into the per-owner catch.
                                                string ownerId = azureADUserService.GetUserId(owner).Result;
                                                var result = azureADGroupService.AddOwnerToGroup(groupId, ownerId).Result;
                                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result)
                                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " successfully added owner '" + owner + "' to the group '" + newGroup.DisplayName + "'!");
                                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && !result)
                                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " could NOT add owner '" + owner + "' to the group '" + newGroup.DisplayName + "'! Please check if the user exists and is not already owner of the group!");
                                            }
                                            catch (Exception ex)
                                            {
                                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " could NOT add owner '" + owner + "' to the group '" + newGroup.DisplayName + "'! Please check if the user exists and is not already an owner of the group! | Exception -> " + ex.Message);
                                            }
                                        }
                                    // Same pattern as the owner loop: one try/catch per member,
                                    // and a failure never stops the loop or changes Success.
                                    if (members?.Count() > 0)
                                        foreach (var member in members)
                                        {
                                            try
                                            {
                                                string memberId = azureADUserService.GetUserId(member).Result;
                                                var result = azureADGroupService.AddMemberToGroup(groupId, memberId).Result;
                                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result)
                                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " successfully added member '" + member + "' to the group '" + newGroup.DisplayName + "'!");
                                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && !result)
                                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " could NOT add member '" + member + "' to the group '" + newGroup.DisplayName + "'! Please check if the user exists and is not already a member of the group!");
                                            }
                                            catch (Exception ex)
                                            {
                                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " could NOT add member '" + member + "' to the group '" + newGroup.DisplayName + "'! Please check if the user exists and is not already a member of the group! | Exception -> " + ex.Message);
                                            }
                                        }
                                    // groupId is already known to be non-null here, so Success is
                                    // false only when the returned id is empty or whitespace.
                                    var success = !String.IsNullOrWhiteSpace(groupId);
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && success)
                                        BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully!");
                                    else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && !success)
                                        BookmarkTrackData(bookmarkId, this.GetType().Name + " did NOT execute successfully!");
                                    // Outputs are written before ResumeBookmark in the finally
                                    // block, so the resumed workflow sees them.
                                    BookmarkSetValue(bookmarkId, this.Success, success);
                                    BookmarkSetValue(bookmarkId, this.GroupId, groupId ?? String.Empty);
                                }
                                else
                                {
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                        BookmarkTrackData(bookmarkId, this.GetType().Name + " could not create the group!");
                                    // A null id from the service gives Success false and an empty
                                    // GroupId rather than null.
                                    BookmarkSetValue(bookmarkId, this.Success, false);
                                    BookmarkSetValue(bookmarkId, this.GroupId, groupId ?? String.Empty);
                                }
                            }
                            catch (Exception ex)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    BookmarkTrackData(bookmarkId, String.Format("{0} did not execute successfully. Exception -> '{1}'", GetType().Name, ex));
                                // After an exception only Success is written; GroupId is left
                                // unassigned.
                                BookmarkSetValue(bookmarkId, this.Success, false);
                            }
                            finally
                            {
                                // Runs on every path out of the callback, so the workflow is
                                // always resumed once the callback ends.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        this.TrackData("Error", GetType().Name + " could not be created. Please check your input parameters and token!", context);
                }
                catch (Exception ex)
                {
                    // Catches errors raised before the bookmark is created or while BookmarkThread
                    // is being started, such as a failure while reading the arguments.
                    this.ThrowException(context, ex, "Execute");
                }
            }
        }
    }
}
