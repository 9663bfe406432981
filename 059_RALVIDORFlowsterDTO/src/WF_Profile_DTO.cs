/*
 * Saves a named profile of workflow input as a serialized XML string, with notes and a date. It
 * ties the profile to a workflow only by name and version strings, with no id or object link.
 */
namespace RALVIDOR.Flowster.DTO
{
    using System;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    public class WF_Profile_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Notes { get; set; }
        [DataMember]
        public System.DateTime Date { get; set; }
        [DataMember]
        public string WF_Name { get; set; }
        [DataMember]
        public string WF_Version { get; set; }
        [DataMember]
        public string SerializedXML { get; set; }
        /// <summary>
        /// Both trigger flags are nullable, so null means "not set" and is distinct from false.
        /// </summary>
        [DataMember]
        public Nullable<bool> TriggerDependencyOnNext { get; set; }
        [DataMember]
        public Nullable<bool> TriggerDependencyOnNextPerGroup { get; set; }
        [DataMember]
        public string CustomGUI { get; set; }
    }
}
