/*
 * Keeps the older workflow start request shape, with underscore-style names, so such requests can
 * still be read. ConvertToCurrentDto turns a request into the current WorkflowStartParametersDto.
 * A request names the starting group child, the workflow, runtime and agent targets, scheduling
 * data and serialized parameters. It can also carry approval info, which holds a list of role
 * votes. The two approval classes are data contracts whose ID is a public field that defaults to
 * -1 and is serialized first under the name "ID".
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Deprecated
{
    public class WorkflowStartParametersDeprecated
    {
        /// <summary>
        /// Both runtime group ids start at -2 and the execution agent at -1. A request that never
        /// sets them therefore carries these values, not 0, into the converted DTO.
        /// </summary>
        public WorkflowStartParametersDeprecated()
        {
            ID_RuntimeGroup = -2;
            ID_LinuxRuntimeGroup = -2;
            ID_ExecutionAgent = -1;
        }


        [DataMember]
        public int ID_Group_Child { get; set; }

        [DataMember]
        public bool? Fallback { get; set; }
        public string Group_ChildDisplayName { get; set; }

        [DataMember]
        public string Group_ChildIdentifier { get; set; }

        [DataMember]
        public string LinuxEndpoint { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public int WorkflowID { get; set; }

        [DataMember]
        public string WorkflowDisplayName { get; set; }

        [DataMember]
        public ApprovalInfoParametersDeprecated ApprovalInfo { get; set; }

        [DataMember]
        public XElement Source { get; set; }

        [DataMember]
        public string Comments { get; set; }

        [DataMember]
        public string Guid { get; set; }

        [DataMember]
        public int ID_RuntimeGroup { get; set; }

        [DataMember]
        public int ID_LinuxRuntimeGroup { get; set; }

        [DataMember]
        public int ID_ExecutionAgent { get; set; }

        [DataMember]
        public DateTime Timestamp { get; set; }

        [DataMember]
        public DateTime? ScheduleTime { get; set; }

        [DataMember]
        public int WFSchedulerID { get; set; }

        [DataMember]
        public string ScheduledRepetitiveType { get; set; }

        /// <summary>
        /// Parameters travel as a raw byte array, and ConvertToCurrentDto passes on the same array.
        /// </summary>
        [DataMember]
        public byte[] Parameters { get; set; }

        [DataMember]
        public RuntimeTypeDeprecated RType { get; set; }

        [DataMember]
        public bool IsTestModeEnabled { get; set; }

        [DataMember]
        public bool? OnlyUserView { get; set; }


        /// <summary>
        /// Copies fields one to one into the current DTO. Timestamp fills both Timestamp and
        /// WFTimestamp, and WorkflowID becomes TimestampId. LinuxEndpoint, ID_LinuxRuntimeGroup,
        /// ApprovalInfo and RType are not copied, so they are dropped in the conversion.
        /// </summary>
        public WorkflowStartParametersDto ConvertToCurrentDto() => new WorkflowStartParametersDto()
        {
            GroupChildDisplayName = this.Group_ChildDisplayName,
            GroupChildIdentifier = this.Group_ChildIdentifier,
            IdGroupChild = this.ID_Group_Child,
            Comments = this.Comments,
            Fallback = this.Fallback,
            Guid = this.Guid,
            IdExecutionAgent = this.ID_ExecutionAgent,
            IdRuntimeGroup = this.ID_RuntimeGroup,
            IsTestModeEnabled = this.IsTestModeEnabled,
            OnlyUserView = this.OnlyUserView,
            Parameters = this.Parameters,
            ScheduledRepetitiveType = this.ScheduledRepetitiveType,
            ScheduleTime = this.ScheduleTime,
            Source = this.Source,
            Timestamp = this.Timestamp,
            Type = this.Type,
            WFSchedulerId = this.WFSchedulerID,
            WorkflowDisplayName = this.WorkflowDisplayName,
            TimestampId = this.WorkflowID,
            WFTimestamp = this.Timestamp,
        };

    }

    [DataContract]
    public class ApprovalInfoParametersDeprecated
    {
        public ApprovalInfoParametersDeprecated()
        {
        }


        /// <summary>
        /// ID is a field, not a property, and Order = 1 places it before the other members. The -1
        /// default holds only for objects built in code. DataContractSerializer skips field
        /// initializers, so a deserialized instance whose data lacks ID gets 0.
        /// </summary>
        [DataMember(Name = "ID", Order = 1)]
        public int ID = -1;

        [DataMember]
        public int ID_Approval_Timestamp { get; set; }

        [DataMember]
        public int DaysValid { get; set; }

        [DataMember]
        public DateTime SubmitedAt { get; set; }

        [DataMember]
        public int SubmittedBy_ID_Child { get; set; }

        [DataMember]
        public string SubmitterEmail { get; set; }

        [DataMember]
        public string Comments { get; set; }

        [DataMember]
        public ApprovalDetailsStatusDeprecated Status { get; set; }

        [DataMember]
        public System.Collections.Generic.List<ApprovalVoteDeprecated> Votes { get; set; }

        [DataMember]
        public DateTime ExecutedAt { get; set; }
    }

    [DataContract]
    public class ApprovalVoteDeprecated
    {
        public ApprovalVoteDeprecated()
        {
        }


        /// <summary>
        /// Same ID pattern as the approval info: a field serialized first as "ID", and -1 only when
        /// the object is built in code.
        /// </summary>
        [DataMember(Name = "ID", Order = 1)]
        public int ID = -1;

        [DataMember]
        public int ID_Role { get; set; }

        [DataMember]
        public string RoleName { get; set; }

        [DataMember]
        public VoteTypeDeprecated ApprovedVote { get; set; }

        [DataMember]
        public int ID_Group_Child { get; set; }
    }
}
