/*
 * Carries what is needed to start or schedule one workflow run: who starts it, which workflow
 * timestamp and version, parameter values in several forms, approval and reporting data, runtime
 * group and agent choice, and schedule state. The constructor sets both runtime groups to -2 and
 * the execution agent to -1, while every other int starts at 0. DataContractSerializer does not
 * run that constructor, so a deserialized instance gets 0 for these three unless the payload sends
 * them.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    [DataContract]
    public class WorkflowStartParametersDto
    {
        public WorkflowStartParametersDto()
        {
            IdRuntimeGroup = -2;
            IdLinuxRuntimeGroup = -2;
            IdExecutionAgent = -1;
        }

        [DataMember] public int IdGroupChild { get; set; }
        /// <summary>
        /// Fallback and Aborted are nullable, as are OnlyUserView and IsRepetitive below, so null
        /// stays distinct from false.
        /// </summary>
        [DataMember] public bool? Fallback { get; set; }
        [DataMember] public bool? Aborted { get; set; }
        [DataMember] public string GroupChildDisplayName { get; set; }
        [DataMember] public string GroupChildIdentifier { get; set; }
        [DataMember] public string LinuxEndpoint { get; set; }
        [DataMember] public string Type { get; set; }
        [DataMember] public int TimestampId { get; set; }
        [DataMember] public DateTime WFTimestamp { get; set; }
        [DataMember] public string Category { get; set; }
        [DataMember] public string Version { get; set; }
        [DataMember] public string WorkflowDisplayName { get; set; }
        /// <summary>
        /// Parameter values travel as a string here, as the Parameters byte array and as the
        /// DisplayValues pairs; each of the three is set on its own.
        /// </summary>
        [DataMember] public string ParametersValue { get; set; }
        [DataMember] public List<KeyValuePair<string, string>> DisplayValues { get; set; }
        [DataMember] public List<ReportingParameter> ReportingParameters { get; set; }
        [DataMember] public ApprovalInfoParameters ApprovalInfo { get; set; }
        /// <summary>
        /// Source is an XElement, which DataContractSerializer writes as embedded XML, not as a
        /// string.
        /// </summary>
        [DataMember] public XElement Source { get; set; }
        [DataMember] public string Comments { get; set; }
        [DataMember] public string Guid { get; set; }
        [DataMember] public int IdRuntimeGroup { get; set; }
        [DataMember] public int IdLinuxRuntimeGroup { get; set; }
        [DataMember] public int IdExecutionAgent { get; set; }
        [DataMember] public DateTime Timestamp { get; set; }
        [DataMember] public DateTime? ScheduleTime { get; set; }
        [DataMember] public int WFSchedulerId { get; set; }
        [DataMember] public string ScheduledRepetitiveType { get; set; }
        [DataMember] public byte[] Parameters { get; set; }
        [DataMember] public RuntimeTypeEnum RuntimeType { get; set; }
        [DataMember] public bool IsTestModeEnabled { get; set; }
        [DataMember] public bool? OnlyUserView { get; set; }
        [DataMember] public bool RunningFromDesigner { get; set; }
        [DataMember] public DateTime? NextRunTime { get; set; }
        [DataMember] public DateTime? StartTime { get; set; }
        [DataMember] public bool HasRun { get; set; }
        [DataMember] public int? SchedulerType { get; set; }
        [DataMember] public bool? IsRepetitive { get; set; }
        [DataMember] public ScheduleWfState? ScheduleWfState { get; set; }
        [DataMember] public string TimeRange { get; set; }
        [DataMember] public string SnippetGuid { get; set; }
        // Read by the execution agent (121) to find its running entries and the starting user.
        [DataMember] public string WorkflowIdentifier { get; set; }
        /// <summary>
        /// Without a Name on DataMember the property name becomes the wire name, so IdTenant_Host
        /// and datetimenow are sent exactly as spelled.
        /// </summary>
        [DataMember] public int IdTenant_Host { get; set; }
        [DataMember] public int Status { get; set; }
        [DataMember] public DateTime datetimenow { get; set; }
        [DataMember] public string WindowsUser { get; set; }
        [DataMember] public int? CurrentWorkflowTransferId { get; set; }
    }
}
