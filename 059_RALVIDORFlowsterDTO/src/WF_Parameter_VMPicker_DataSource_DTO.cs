/*
 * Describes a VM picker data source: server endpoint and login, plus options for how to browse the
 * inventory (recursion, templates, a folder path or id, and an attribute string). Like the other
 * parameter sources, it refers to its parameter, data source type and control type by id and by
 * reference.
 */
namespace RALVIDOR.Flowster.DTO
{
    using System;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    public class WF_Parameter_VMPicker_DataSource_DTO
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public Nullable<int> ID_WF_Parameter { get; set; }
        [DataMember]
        public int ID_DataSourceType { get; set; }
        [DataMember]
        public int ID_Control_Type { get; set; }
        [DataMember]
        public string Server { get; set; }
        [DataMember]
        public Nullable<int> Port { get; set; }
        /// <summary>
        /// Each nullable flag here has three states. Null means no choice was stored and is
        /// distinct from false, so readers need to pick a default.
        /// </summary>
        [DataMember]
        public Nullable<bool> Secure { get; set; }
        [DataMember]
        public string User { get; set; }
        [DataMember]
        public string Pass { get; set; }
        [DataMember]
        public Nullable<bool> Recursive { get; set; }
        [DataMember]
        public Nullable<bool> Templates { get; set; }
        /// <summary>
        /// FullPath and FolderID are separate strings. No rule in this class says which one wins
        /// when both are set.
        /// </summary>
        [DataMember]
        public string FullPath { get; set; }
        [DataMember]
        public string FolderID { get; set; }
        [DataMember]
        public string Attributes { get; set; }
    
        /// <summary>
        /// The three navigation properties are written on single lines but carry the same
        /// DataMember attributes as in the sibling classes.
        /// </summary>
        [DataMember] public virtual Custom_Control_Type_DTO Custom_Control_Type { get; set; }
        [DataMember] public virtual DataSource_Type_DTO DataSource_Type { get; set; }
        [DataMember] public virtual WF_Parameter_DTO WF_Parameter { get; set; }
    }
}
