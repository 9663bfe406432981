/*
 * Serializable profile of a workflow: name, notes, date, the workflow name and version it belongs
 * to, serialized XML, trigger flags, custom GUI and timestamp id. IsReference = true makes
 * DataContractSerializer keep object identity. An instance referenced several times is written
 * once, and the other references link to it by id.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow
{
    [DataContract(Name = "WorkflowProfile", IsReference = true)]
    [KnownType(typeof(WfProfile))]
    public class WorkflowProfileDto
    {
        [DataMember(Order = 1, Name = "ID")]
        public virtual int Id { get; set; } = -1;

        [DataMember(Order = 2, Name = "Name")]
        public virtual string Name { get; set; } = string.Empty;

        [DataMember(Order = 3, Name = "Notes")]
        public virtual string Notes { get; set; } = string.Empty;

        /// <summary>
        /// Date defaults to DateTime.MinValue, which a new instance carries until a real date is
        /// set.
        /// </summary>
        [DataMember(Order = 4, Name = "Date")]
        public virtual DateTime Date { get; set; } = DateTime.MinValue;

        [DataMember(Order = 5, Name = "WorkflowName")]
        public virtual string WorkflowName { get; set; } = string.Empty;

        [DataMember(Order = 6, Name = "WorkflowVersion")]
        public virtual string WorkflowVersion { get; set; } = string.Empty;

        [DataMember(Order = 7, Name = "SerializedXML")]
        public virtual string SerializedXML { get; set; } = string.Empty;

        /// <summary>
        /// Members without an Order are written first, alphabetically. The nullable trigger flags
        /// start non-null: TriggerDependencyOnNext as true and the others as false.
        /// </summary>
        [DataMember(Name = "TriggerOnEmpty")]
        public virtual bool? TriggerOnEmpty { get; set; } = false;

        [DataMember(Name = "TriggerDependencyOnNext")]
        [Obsolete]
        public virtual bool? TriggerDependencyOnNext { get; set; } = true;

        [DataMember(Name = "TriggerDependencyOnNextPerGroup")]
        [Obsolete]
        public virtual bool? TriggerDependencyOnNextPerGroup { get; set; } = false;

        [DataMember(Name = "CustomGUI")]
        public virtual string CustomGUI { get; set; } = string.Empty;

        [DataMember(Name = "TimestampId")]
        public virtual int TimestampId { get; set; } = 0;
    }
}
