/*
 * Holds one workflow run's report row as a data contract: text fields for names, times, statuses
 * and comments, parameter tuples, tracking data and paging numbers, plus nullable state and
 * visibility enums.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting
{
    [DataContract]
    public class ReportingDataDto
    {
        /// <summary>
        /// Every public field starts as an empty string, an empty list or zero, so an unfilled
        /// instance still carries no nulls in these fields.
        /// </summary>
        [DataMember]
        public string Name = string.Empty;

        [DataMember]
        public string TaskTimestamp = string.Empty;

        [DataMember]
        public string StartedBy = string.Empty;

        [DataMember]
        public string Description = string.Empty;

        [DataMember]
        public string Comments = string.Empty;

        [DataMember]
        public string StartedAt = string.Empty;

        [DataMember]
        public string FinishedAt = string.Empty;

        [DataMember]
        public string OverallStatus = string.Empty;

        [DataMember]
        public string ApprovalStatus = string.Empty;

        [DataMember]
        public string ErrorMessage = string.Empty;

        /// <summary>
        /// Tuple element names exist only at compile time; at runtime the five items are Item1 to
        /// Item5 in the order written, so callers must supply them in exactly that order.
        /// </summary>
        [DataMember]
        public List<(string Name, string DisplayName, string Value, bool IsVirtual, CustomControlTypeEnum? ControlType)> Parameters = new List<(string Name, string DisplayName, string Value, bool IsVirtual, CustomControlTypeEnum? ControlType)>();

        [DataMember]
        public string TrackingData = string.Empty;

        [DataMember]
        public List<string> TrackingDataList = new List<string>();

        [DataMember]
        public int PageCount = 0;

        [DataMember]
        public int TrackingId = 0;

        /// <summary>
        /// Unlike the fields above, these two enums have no initial value and stay null until
        /// assigned.
        /// </summary>
        [DataMember]
        public WorkflowStateEnum? WorkflowStatusId { get; set; }

        [DataMember]
        public ParameterVisibilityType? ParameterVisibility { get; set; }
    }

}
