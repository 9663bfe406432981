/*
 * Central data record for one workflow entry under a WfVersion, which it reaches through both
 * IdWfVersion and an object reference. It carries the workflow source in several string forms
 * (Source, CleanedSource, TemporarySourceXAML, SourceJSON), byte payloads, and many nullable
 * display and behavior flags. It also owns collections of mappings, checkouts, groups, logs,
 * parameter groups, schedules, users, votes and translations, and the child records point back to
 * it by IdWfTimestamp or IdTimestamp.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using System;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.DAL.DtoLibrary.Database
{
    public class WfTimestamp
    {
        /// <summary>
        /// Fills fifteen of the sixteen collection properties with empty HashSets;
        /// WfTimestampTranslations is left null, so code reading it must check for null before
        /// enumerating it.
        /// </summary>
        public WfTimestamp()
        {
            GvDataSourceMapping = new HashSet<GvDatasourceMapping>();
            GvAttributeDataSourceMapping = new HashSet<GvAttributeDataSourceMapping>();
            ApprovalMappings = new HashSet<ApprovalMapping>();
            GvTimestampMapping  = new HashSet<GvTimestampMapping>();
            GvAttributeTimestampMapping = new HashSet<GvAttributeTimestampMapping>();
            RoleMapping = new HashSet<RoleMapping>();
            ScriptsTimestampsMapping = new HashSet<ScriptsTimestampsMapping>();
            WebService = new HashSet<WebService>();
            WfCheckout = new HashSet<WfCheckout>();
            WfGroup = new HashSet<WfGroup>();
            WfLog = new HashSet<WfLog>();
            WfParameterGroup = new HashSet<WfParameterGroup>();
            WfSchedule = new HashSet<WfSchedule>();
            WfTimestampActiveVotes = new HashSet<WfTimestampActiveVotes>();
            WfUser = new HashSet<WfUser>();
        }

        public int Id { get; set; }
        public int IdWfVersion { get; set; }
        public DateTime Timestamp { get; set; }
        public string Filename { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }
        public string Source { get; set; }
        /// <summary>
        /// IsDefault is a non-null bool, while most flags after it are bool?; for those, null is
        /// distinct from false and each reader has to decide how to treat it.
        /// </summary>
        public bool IsDefault { get; set; }
        public string Comment { get; set; }
        public int? IdRuntimeGroup { get; set; }
        public bool? IsAutostart { get; set; }
        /// <summary>
        /// Icon and Screenshot are raw byte arrays and may be null; this class does not check their
        /// contents.
        /// </summary>
        public byte[] Icon { get; set; }
        public bool? IsEnabled { get; set; }
        public bool? IsExclusiveMode { get; set; }
        public bool? IsReadOnly { get; set; }
        public int? IdLinuxRuntimeGroup { get; set; }
        public bool? IsScheduleDisabled { get; set; }
        public bool? TriggerDependencyOnNext { get; set; }
        public bool? TriggerDependencyOnNextPerGroup { get; set; }
        public byte[] Screenshot { get; set; }
        /// <summary>
        /// ScheduleMode is a plain nullable int rather than an enum, and its allowed values are not
        /// defined here.
        /// </summary>
        public int? ScheduleMode { get; set; }
        public bool? IsSnippet { get; set; }
        public string CustomGui { get; set; }
        public bool? TriggerDependencyOnEmpty { get; set; }
        public int? Guiwidth { get; set; }
        public string CleanedSource { get; set; }
        public bool? ContainsApprovalActivity { get; set; }
        public bool? PersistableValue { get; set; }
        public bool? IsViewAllUsersVisible { get; set; }
        public bool? ViewAllUsersDefaultConfig { get; set; }
        public bool? IsFallbackVisible { get; set; }
        public bool? FallbackDefaultConfig { get; set; }
        public bool? IsCommentVisible { get; set; }
        /// <summary>
        /// TrackingData and ParameterVisibility are nullable enums, so an unset value is null
        /// rather than the enum's default member.
        /// </summary>
        public TrackingDataType? TrackingData { get; set; }
        public string TemporarySourceXAML { get; set; }
        public string SourceJSON { get; set; }
        public ParameterVisibilityType? ParameterVisibility { get; set; }
        public bool? DisplayStartSummary { get; set; }

        public WfVersion WfVersion { get; set; }
        /// <summary>
        /// A single ApprovalMapping reference and the ApprovalMappings collection are separate
        /// properties, and nothing in this class ties one to the other.
        /// </summary>
        public ApprovalMapping ApprovalMapping { get; set; }
        public ICollection<ApprovalMapping> ApprovalMappings { get; set; }
        /// <summary>
        /// Only GvDataSourceMapping is declared virtual, so a subclass can override it, while the
        /// other collections cannot be overridden.
        /// </summary>
        public virtual ICollection<GvDatasourceMapping> GvDataSourceMapping { get; set; }
        public ICollection<GvTimestampMapping> GvTimestampMapping { get; set; }
        public ICollection<GvAttributeDataSourceMapping> GvAttributeDataSourceMapping { get; set; }
        public ICollection<GvAttributeTimestampMapping> GvAttributeTimestampMapping { get; set; }
        public ICollection<RoleMapping> RoleMapping { get; set; }
        public ICollection<ScriptsTimestampsMapping> ScriptsTimestampsMapping { get; set; }
        public ICollection<WebService> WebService { get; set; }
        public ICollection<WfCheckout> WfCheckout { get; set; }
        public ICollection<WfGroup> WfGroup { get; set; }
        public ICollection<WfLog> WfLog { get; set; }
        public ICollection<WfParameterGroup> WfParameterGroup { get; set; }
        /// <summary>
        /// This collection pairs with IdWfTimestamp and WfTimestamp on each WfSchedule; adding a
        /// schedule here does not set those fields on the schedule, nor the reverse.
        /// </summary>
        public ICollection<WfSchedule> WfSchedule { get; set; }
        public ICollection<WfTimestampActiveVotes> WfTimestampActiveVotes { get; set; }
        public ICollection<WfUser> WfUser { get; set; }
        public ICollection<WfTimestampTranslation> WfTimestampTranslations { get; set; }
    }
}
