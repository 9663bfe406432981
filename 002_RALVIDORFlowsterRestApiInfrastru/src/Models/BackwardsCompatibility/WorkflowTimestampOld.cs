/*
 * One workflow timestamp, the lowest level of the category, display name, version and timestamp
 * tree, with Parent pointing back to its WorkflowVersionOld. It carries the workflow source as
 * XElement trees, run and schedule flags, approval roles, and the users and groups attached to it.
 * IsReference = true lets data-contract serialization write the Parent cycle as a reference.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.BackwardsCompatibility
{
    [Serializable]
    [DataContract(IsReference = true)]
    public class WorkflowTimestampOld
    {
        /// <summary>
        /// Like RolesApproval and UsersGroups, this list has no initializer and is null until
        /// assigned.
        /// </summary>
        [DataMember]
        public List<WorkflowTimestampCheckoutOld> CheckoutUsers { get; set; }
        /// <summary>
        /// Source, SourceTestMode and CleanedSource are separate XElement trees, and nothing in
        /// this class derives one from another.
        /// </summary>
        [DataMember]
        public XElement CleanedSource { get; set; }
        [DataMember]
        public string Comment { get; set; }
        [DataMember]
        public string CustomGUI { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string Filename { get; set; }
        [DataMember]
        public int IDLinuxRuntimeGroup { get; set; }
        [DataMember]
        public int IDRuntimeGroup { get; set; }
        [DataMember]
        public int ID_Timestamp { get; set; }
        [DataMember]
        public byte[] Icon { get; set; }
        [DataMember]
        public bool IsAutostart { get; set; }
        [DataMember]
        public bool IsDefault { get; set; }
        [DataMember]
        public bool IsEnabled { get; set; }
        [DataMember]
        public bool IsExclusiveMode { get; set; }
        [DataMember]
        public bool IsReadOnly { get; set; }
        [DataMember]
        public bool IsScheduleDisabled { get; set; }
        [DataMember]
        public bool IsSnippet { get; set; }
        [DataMember]
        public bool IsTestModeEnabled { get; set; }
        [DataMember]
        public WorkflowVersionOld Parent { get; set; }
        [DataMember]
        public bool? PersistableValue { get; set; }
        [DataMember]
        public List<ApprovalRoleOld> RolesApproval { get; set; }
        [DataMember]
        public int ScheduleMode { get; set; }
        [DataMember]
        public byte[] Screenshot { get; set; }
        [DataMember]
        public XElement Source { get; set; }
        [DataMember]
        public XElement SourceTestMode { get; set; }
        [DataMember]
        public DateTime Timestamp { get; set; }
        [DataMember]
        public bool TriggerDependencyOnEmpty { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public List<GroupUserBaseOld> UsersGroups { get; set; }
        //Obsoleate Members
        [DataMember]
        [Obsolete]
        public bool TriggerDependencyOnNext { get; set; } = true;
        /// <summary>
        /// Both obsolete members are still serialized. When nothing sets them, this one defaults to
        /// false and the one above to true. Obsolete only makes the compiler warn where code uses
        /// them.
        /// </summary>
        [DataMember]
        [Obsolete]
        public bool TriggerDependencyOnNextPerGroup { get; set; } = false;
    }
}
