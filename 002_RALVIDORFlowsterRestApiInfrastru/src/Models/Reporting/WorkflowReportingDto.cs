/*
 * Describes one workflow execution for reporting as a data contract: identity, category and
 * version, who ran it, start, end and duration, status, persistence state, event keyword and a
 * list of ReportingParameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting
{
    [DataContract]
    public class WorkflowReportingDto
    {
        /// <summary>
        /// DefaultValue attributes are metadata only and assign nothing, so on a new instance these
        /// strings are null and ReportingParameters is null until set.
        /// </summary>
        [DataMember]
        [DefaultValue("")]
        public string GUID { get; set; }

        [DataMember]
        [DefaultValue("")]
        public string Name { get; set; }

        [DataMember]
        [DefaultValue(false)]
        public bool IsApproval { get; set; }

        [DataMember]
        [DefaultValue(false)]
        public bool HasTrackingData { get; set; }

        [DataMember]
        [DefaultValue("")]
        public string Category { get; set; }

        [DataMember]
        [DefaultValue("")]
        public string Version { get; set; }

        [DataMember]
        [DefaultValue("")]
        public string Timestamp { get; set; }

        [DataMember]
        [DefaultValue("")]
        public string User { get; set; }

        /// <summary>
        /// ExecTime is non-nullable, so an unset value is DateTime.MinValue, while ExecEnd below is
        /// nullable and stays null until assigned.
        /// </summary>
        [DataMember]
        [DefaultValue(0)]
        public DateTime ExecTime { get; set; }

        /// <summary>
        /// Nothing in this class derives ExecDuration from ExecTime and ExecEnd; it is set
        /// independently.
        /// </summary>
        [DataMember]
        [DefaultValue(0)]
        public TimeSpan ExecDuration { get; set; }

        [DataMember]
        [DefaultValue("")]
        public string ExecStatus { get; set; }

        [DataMember]
        [DefaultValue(0)]
        public DateTime? ExecEnd { get; set; }

        [DataMember]
        [DefaultValue(0)]
        public int ID_WF_Timestamp { get; set; }

        [DataMember]
        [DefaultValue(false)]
        public bool Persisted { get; set; }

        /// <summary>
        /// PersistedUntil carries no DefaultValue attribute and is null unless assigned.
        /// </summary>
        [DataMember]
        public DateTime? PersistedUntil { get; set; }

        [DataMember]
        [DefaultValue(0)]
        public int ID_WF_DisplayName { get; set; }

        [DataMember]
        [DefaultValue(null)]
        public List<ReportingParameter> ReportingParameters { get; set; }

        [DataMember]
        public WorkflowStateEnum? WorkflowStatusId { get; set; }

        [DataMember]
        [DefaultValue("")]
        public string EventKeyword { get; set; }

        [DataMember]
        [DefaultValue(false)]
        public bool HasState { get; set; }
    }
}
