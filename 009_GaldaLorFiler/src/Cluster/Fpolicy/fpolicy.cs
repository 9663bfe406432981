//This file was automatically generated from ZAPI XML.
//Changes to this file may cause incorrect behavior and will be lost if the code is regenerated.

#pragma warning disable 108 // new keyword hiding

using System;
using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Fpolicy
{
    using System = global::System;

    [XmlRoot("fpolicy-policy-status-info")]
    public partial class FpolicyPolicyStatusInfo : NaSerializable 
    {
        /// <summary>
        /// Holds two XML-mapped records: the status of one policy in a vserver, and the options for
        /// one event. Each nullable value member is paired with an XmlIgnore'd Specified flag that
        /// its setter raises. As a result, only members a caller assigned, or that were present in
        /// parsed XML, are written back out. String and array members need no flag, because null
        /// ones are simply omitted.
        /// </summary>
        private string PolicyNameField;
        private System.Nullable<int> SequenceNumberField;
        /// <summary>
        /// XmlSerializer consults this flag, not whether SequenceNumber holds a value, when
        /// deciding whether to emit sequence-number.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SequenceNumberSpecified;
        private System.Nullable<bool> StatusField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StatusSpecified;
        private string VserverField;
        
        [XmlElement("policy-name")]
        public string PolicyName
        {
            get { return this.PolicyNameField; }
            set { this.PolicyNameField = value; }
        }
        
        [XmlElement("sequence-number")]
        public System.Nullable<int> SequenceNumber
        {
            get { return this.SequenceNumberField; }
            set { this.SequenceNumberField = value; this.SequenceNumberSpecified = true; }
        }
        
        [XmlElement("status")]
        public System.Nullable<bool> Status
        {
            get { return this.StatusField; }
            // Assigning false still raises StatusSpecified, so an explicit false is sent rather
            // than dropped.
            set { this.StatusField = value; this.StatusSpecified = true; }
        }
        
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }

    [XmlRoot("fpolicy-event-options-config")]
    public partial class FpolicyEventOptionsConfig : NaSerializable 
    {
        private string EventNameField;
        /// <summary>
        /// FileOperations and FilterString each nest their strings in a wrapper. The
        /// file-operations element holds fpolicy-operation items, and filter-string holds
        /// fpolicy-filter items.
        /// </summary>
        private string[] FileOperationsField;
        private string[] FilterStringField;
        private string ProtocolField;
        private System.Nullable<bool> VolumeOperationField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VolumeOperationSpecified;
        private string VserverField;
        
        [XmlElement("event-name")]
        public string EventName
        {
            get { return this.EventNameField; }
            set { this.EventNameField = value; }
        }
        
        [XmlArrayItem("fpolicy-operation")]
        [XmlArray("file-operations")]
        public string[] FileOperations
        {
            get { return this.FileOperationsField; }
            set { this.FileOperationsField = value; }
        }
        
        [XmlArrayItem("fpolicy-filter")]
        [XmlArray("filter-string")]
        public string[] FilterString
        {
            get { return this.FilterStringField; }
            set { this.FilterStringField = value; }
        }
        
        [XmlElement("protocol")]
        public string Protocol
        {
            get { return this.ProtocolField; }
            set { this.ProtocolField = value; }
        }
        
        [XmlElement("volume-operation")]
        public System.Nullable<bool> VolumeOperation
        {
            get { return this.VolumeOperationField; }
            // The same pattern as Status applies here. Once volume-operation has been assigned,
            // clearing VolumeOperationSpecified is the only way to keep it out of the output.
            set { this.VolumeOperationField = value; this.VolumeOperationSpecified = true; }
        }
        
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }
}
