/*
 * Data contracts for approvals: an approval activity, the parameters of an approval with its
 * votes, a log row built from the database approval log, a mapping between action and approval
 * timestamps, and a single vote. Two constructors copy database records into these shapes; the
 * other members are filled by callers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    [DataContract]
    public class ApprovalActivity
    {
        [DataMember]
        public string ActivityDisplayName { get; set; }
        /// <summary>
        /// DaysValid is a plain int with no range check here.
        /// </summary>
        [DataMember]
        public int DaysValid { get; set; }
        [DataMember]
        public string EmailContent { get; set; }
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public int? IdActivityApprovalRole { get; set; }
        [DataMember]
        public int IdGroupChildSubmittedBy { get; set; }

        [DataMember]
        public int? IdRole { get; set; }
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public DateTime SubmittedAt { get; set; }
        [DataMember]
        public string SubmitterEmail { get; set; }
        [DataMember]
        public string WfGuid { get; set; }
        [DataMember]
        public string WorkflowDisplayName { get; set; }
        [DataMember]
        public DateTime Timestamp { get; set; }
        [DataMember]
        public string Domain { get; set; }
        [DataMember]
        public string User { get; set; }
        /// <summary>
        /// The run parameters are held as a raw byte array.
        /// </summary>
        [DataMember]
        public byte[] RunParameters { get; set; }
        [DataMember]
        public int IdWfTimestamp { get; set; }
    }

    [DataContract]
    public class ApprovalInfoParameters
    {
        /// <summary>
        /// A public field, not a property, starting at -1. With Order = 1, DataContractSerializer
        /// writes it as ID after the members that have no Order, which come first in alphabetical
        /// order.
        /// </summary>
        [DataMember(Name = "ID", Order = 1)]
        public int Id = -1;
        [DataMember]
        public int IdApprovalTimestamp { get; set; }
        [DataMember]
        public int DaysValid { get; set; }
        [DataMember]
        public DateTime SubmitedAt { get; set; }
        [DataMember]
        public int SubmittedByIdChild { get; set; }
        [DataMember]
        public string SubmitterEmail { get; set; }
        [DataMember]
        public string Comments { get; set; }
        [DataMember]
        public Enums.ApprovalDetailsStatusEnum Status { get; set; }
        /// <summary>
        /// Votes is null until assigned; each entry carries its own -1 default id.
        /// </summary>
        [DataMember]
        public List<ApprovalVoteDto> Votes { get; set; }
        [DataMember]
        public DateTime ExecutedAt { get; set; }
    }

    [DataContract]
    public class ApprovalLogDto
    {
        public ApprovalLogDto() { }

        /// <summary>
        /// Copies every column of the database log row one to one, including the nullable
        /// NumberOfDays and DenyAction, so nulls pass through unchanged.
        /// </summary>
        public ApprovalLogDto(DAL.DtoLibrary.Database.ApprovalLog x)
        {
            Id = x.Id;
            WfExecutionGUID = x.WfexecutionGuid;
            RoleId = x.RoleId;
            GroupChildId = x.GroupChildId;
            ApprovalDetailId = x.ApprovalDetailId;
            ApprovalType = x.ApprovalType;
            Status = x.Status;
            DenyComment = x.DenyComment;
            IsSequential = x.IsSequential;
            VotesForYes = x.VotesForYes;
            VotesForNo = x.VotesForNo;
            NumberOfDays = x.NumberOfDays;
            DenyAction = x.DenyAction;
            Timestamp = x.Timestamp;
        }

        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public System.Guid WfExecutionGUID { get; set; }
        [DataMember]
        public int RoleId { get; set; }
        [DataMember]
        public int GroupChildId { get; set; }
        [DataMember]
        public int ApprovalDetailId { get; set; }
        [DataMember]
        public int ApprovalType { get; set; }
        [DataMember]
        public string Status { get; set; }
        [DataMember]
        public string DenyComment { get; set; }
        [DataMember]
        public bool IsSequential { get; set; }
        [DataMember]
        public int VotesForYes { get; set; }
        [DataMember]
        public int VotesForNo { get; set; }
        [DataMember]
        public int? NumberOfDays { get; set; }
        [DataMember]
        public bool? DenyAction { get; set; }
        [DataMember]
        public System.DateTime Timestamp { get; set; }
    }

    /// <summary>
    /// IsReference = true makes DataContractSerializer write each object once and refer back to it
    /// by id. A shared or cyclic WorkflowTimestampDto graph therefore serializes without repeating
    /// objects.
    /// </summary>
    [DataContract(IsReference = true)]
    public class ApprovalMappingDto
    {
        [DataMember]
        public int ActionTimestampId { get; set; }
        [DataMember]
        public WorkflowTimestampDto ActionTimestamp { get; set; }
        [DataMember]
        public int ApprovalTimestampId { get; set; }
        [DataMember]
        public int OldApprovalTimestampId { get; set; }
        [DataMember]
        public WorkflowTimestampDto ApprovalTimestamp { get; set; }
        [DataMember]
        public int DaysValid { get; set; }

        public ApprovalMappingDto() { }
        /// <summary>
        /// Copies only DaysValid from the database mapping. The ids stay zero and both timestamp
        /// objects stay null until the caller sets them.
        /// </summary>
        public ApprovalMappingDto(DAL.DtoLibrary.Database.ApprovalMapping mapping)
        {
            DaysValid = mapping.DaysValid;
        }

    }

    [DataContract]
    public class ApprovalVoteDto
    {
        /// <summary>
        /// Starts at -1 and serializes as ID after the unordered members, using the same scheme as
        /// ApprovalInfoParameters.
        /// </summary>
        [DataMember(Name = "ID", Order = 1)]
        public int Id = -1;
        [DataMember]
        public int IdRole { get; set; }
        [DataMember]
        public string RoleName { get; set; }
        [DataMember]
        public Enums.VoteTypeEnum ApprovedVote { get; set; }
        [DataMember]
        public int IdGroupChild { get; set; }
    }
}
