/*
 * Builds the API view of an approval record from an ApprovalDetail entity. One ApprovalDetailsDto
 * constructor derives everything from the entity graph; the other takes submitter, timestamp,
 * votes and remaining roles from the caller. Both wrap the mapping in ApprovalMappingExtension.
 * ApprovalRoleDto fills a role from a Role and an ApprovalRightsVM, leaving no null flags or
 * lists. Both ApprovalDetailsDto constructors walk long navigation chains, so the entity must
 * arrive with its mapping, timestamps, version and display name loaded.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles
{
    [DataContract]
    public class ApprovalDetailsDto : ApprovalInfoParameters
    {
        /// <summary>
        /// Public fields without DataMember, like this one and ApprovalTimestamp, are left out of
        /// data-contract serialization. Mapping is also a field but is tagged, so it is included.
        /// </summary>
        public ApprovalMappingDto ApprovalMappingDto;
        [DataMember]
        public GroupChildDto SubmitedBy { get; set; }
        public WorkflowTimestampDto ApprovalTimestamp;
        [DataMember]
        public string TimestampActionName { get; set; }
        [DataMember]
        public List<ApprovalRoleDto> RolesRemaining { get; set; }
        [DataMember]
        public ApprovalMappingExtension Mapping;
        [DataMember]
        public string TimestampApprovalName { get; set; }
        [DataMember]
        public DateTime? ExecutedAt { get; set; }
        [DataMember]
        public bool CanVote { get; set; }

        public ApprovalDetailsDto()
        {
        }

        /// <summary>
        /// Status must match an ApprovalDetailsStatusEnum name or Enum.Parse throws, and ExecutedAt
        /// stays null when the entity has none. SubmittedAt is converted with ToLocalTime and the
        /// action name is read through WfTimestampAction. SubmitedBy and TimestampApprovalName stay
        /// unset, and RolesRemaining starts empty.
        /// </summary>
        public ApprovalDetailsDto(ApprovalDetail approvalDetails) {
            Id = approvalDetails.Id;
            ApprovalMappingDto = new ApprovalMappingDto(approvalDetails.ApprovalMapping);
            SubmitterEmail = approvalDetails.SubmitterEmail;
            SubmittedByIdChild = approvalDetails.IdGroupChildSubmittedBy;
            Comments = approvalDetails.Comments;
            Status = (ApprovalDetailsStatusEnum)Enum.Parse(typeof(ApprovalDetailsStatusEnum), approvalDetails.Status);
            if (approvalDetails.ExecutedAt.HasValue)
                ExecutedAt = approvalDetails.ExecutedAt.Value;
            SubmitedAt = approvalDetails.SubmittedAt.ToLocalTime();
            TimestampActionName = approvalDetails.ApprovalMapping.WfTimestampAction.WfVersion.WfDisplayName.DisplayName;
            RolesRemaining = new List<ApprovalRoleDto>();
            ApprovalTimestamp = new WorkflowTimestampDto(approvalDetails.ApprovalMapping.WfTimestampApproval);
            Votes = new List<ApprovalVoteDto>();
            Mapping = new ApprovalMappingExtension(approvalDetails.ApprovalMapping);
            // Votes are built after ApprovalTimestamp because each role name is looked up by
            // IdRole in its RolesApproval. With no match, FirstOrDefault leaves RoleName null, and
            // a RoleVoted text that names no VoteTypeEnum member makes Enum.Parse throw.
            foreach (var v in approvalDetails.Vote)
            {
                Votes.Add(new ApprovalVoteDto
                {
                    Id = v.Id,
                    IdRole = v.IdRole,
                    ApprovedVote = (VoteTypeEnum)Enum.Parse(typeof(VoteTypeEnum), v.RoleVoted),
                    RoleName = ApprovalTimestamp.RolesApproval.Where(r => r.Id.Equals(v.IdRole)).Select(r => r.Name).FirstOrDefault(),
                    IdGroupChild = v.IdGroupChild,
                });
            }
        }

        /// <summary>
        /// Stores the caller's lists as given instead of building them. SubmittedAt is kept without
        /// ToLocalTime, and the action name is read through WfTimestampApproval instead of
        /// WfTimestampAction. approvalTimestamp must be non-null and have two Parent levels, or
        /// reading TimestampApprovalName throws.
        /// </summary>
        public ApprovalDetailsDto(ApprovalDetail approvalDetails, GroupChildDto submitedBy, WorkflowTimestampDto approvalTimestamp, List<ApprovalVoteDto> votes, List<ApprovalRoleDto> rolesRemaining) {
            Id = approvalDetails.Id;
            ApprovalMappingDto = new ApprovalMappingDto(approvalDetails.ApprovalMapping);
            SubmitterEmail = approvalDetails.SubmitterEmail;
            SubmittedByIdChild = approvalDetails.IdGroupChildSubmittedBy;
            Comments = approvalDetails.Comments;
            Status = (ApprovalDetailsStatusEnum)Enum.Parse(typeof(ApprovalDetailsStatusEnum), approvalDetails.Status);
            if (approvalDetails.ExecutedAt.HasValue)
                ExecutedAt = approvalDetails.ExecutedAt.Value;
            SubmitedAt = approvalDetails.SubmittedAt;
            TimestampActionName = approvalDetails.ApprovalMapping.WfTimestampApproval.WfVersion.WfDisplayName.DisplayName;
            SubmitedBy = submitedBy;
            ApprovalTimestamp = approvalTimestamp;
            TimestampApprovalName = approvalTimestamp.Parent.Parent.DisplayName;
            IdApprovalTimestamp = approvalTimestamp.Id;
            Votes = votes;
            RolesRemaining = rolesRemaining;
            Mapping = new ApprovalMappingExtension(approvalDetails.ApprovalMapping);
        }

    }

    /// <summary>
    /// Flattens the parts of an ApprovalMapping that callers use. A null mapping leaves every
    /// property at its default: null for references and 0 for numbers.
    /// </summary>
    public class ApprovalMappingExtension
    {
        public ApprovalMappingExtension(ApprovalMapping approval_Mapping) {
            if (approval_Mapping != null)
            {
                IdWfTimestampAction = approval_Mapping.IdWfTimestampAction;
                DaysValid = approval_Mapping.DaysValid;
                // IdRuntimeGroup is nullable and read with .Value, so a mapping whose action has
                // no runtime group throws InvalidOperationException here.
                WfTimestampActionRuntimeGroup = approval_Mapping.WfTimestampAction.IdRuntimeGroup.Value;
                // ToList takes a snapshot, so later changes to the entity's collection do not show
                // in Role_Mappings.
                Role_Mappings = approval_Mapping.WfTimestampApproval.RoleMapping.ToList();
                WF_Timestamp_Action = new WorkflowTimestampDto(approval_Mapping.WfTimestampAction, hasSource: true);
            }
        }

        public WorkflowTimestampDto WF_Timestamp_Action { get; set; }
        public int DaysValid { get; set; }
        public int IdWfTimestampAction { get; set; }
        public int WfTimestampActionRuntimeGroup { get; set; }
        public IEnumerable<RoleMapping> Role_Mappings { get; set; }
    }

    /// <summary>
    /// Id and Delay use -1 to mark a value that was never set.
    /// </summary>
    public class ApprovalRoleDto
    {
        public int Id = -1;
        public string Name = "";
        public string Description = "";
        public bool? ApproveByAll = false;
        public bool? SequentialApproval = false;
        public int Delay = -1;
        public List<GroupContainerDto> Groups = new List<GroupContainerDto>();
        public List<GroupChildDto> Users = new List<GroupChildDto>();
        public List<GroupChildDto> UsersApproval = new List<GroupChildDto>();

        public ApprovalRoleDto()
        {
        }

        /// <summary>
        /// Null role flags become false and a null Delay becomes -1, matching the field defaults,
        /// and null view-model lists become empty ones. Distinct drops repeated UsersApproval
        /// entries using GroupChildDto's own Equals and GetHashCode.
        /// </summary>
        public ApprovalRoleDto(Role role, ApprovalRightsVM approvalRightsVM)
        {
            Id = role.Id;
            Name = role.Name;
            Description = role.Description;
            ApproveByAll = role.ApproveByAll ?? false;
            SequentialApproval = role.SequentialApproval ?? false;
            Delay = role.Delay ?? -1;
            Users = approvalRightsVM.Users ?? new List<GroupChildDto>();
            Groups = approvalRightsVM.Groups ?? new List<GroupContainerDto>();
            UsersApproval = approvalRightsVM.UsersApproval?.Distinct().ToList() ?? new List<GroupChildDto>();
        }
    }

    public class RoleMappingDto
    {
        public int Id { get; set; }
        public int IdWfTimestamp { get; set; }
        public int IdRole { get; set; }
        public WorkflowTimestampDto WF_Timestamp { get; set; }
    }
}
