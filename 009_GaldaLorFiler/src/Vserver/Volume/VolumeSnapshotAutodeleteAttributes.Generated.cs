/*
 * Carries a volume's snapshot autodelete settings as mapped to a
 * volume-snapshot-autodelete-attributes element. Commitment, defer-delete, delete order, destroy
 * list, prefix and trigger are free strings, alongside an enabled flag and a target free space
 * number. Only IsAutodeleteEnabled and TargetFreeSpace carry Specified flags, which their setters
 * raise, so neither appears in the XML until it is assigned. The string settings are sent whenever
 * they are non-null, and this class does not check them against any allowed set.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Vserver.Volume
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("volume-snapshot-autodelete-attributes")]
    public partial class VolumeSnapshotAutodeleteAttributes : NaSerializable
    {
        private string CommitmentField;
        private string DeferDeleteField;
        private string DeleteOrderField;
        /// <summary>
        /// This is a single string, not an array, so the destroy list travels as one text value.
        /// </summary>
        private string DestroyListField;
        private bool? IsAutodeleteEnabledField;
        /// <summary>
        /// Both this flag and TargetFreeSpaceSpecified stay true once their setter has run, even
        /// when null is assigned. Clear them directly to send neither element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAutodeleteEnabledSpecified;
        private string PrefixField;
        /// <summary>
        /// This is an int?, so a target-free-space above 2147483647 makes reading throw. Nothing
        /// here limits its range; for example, 150 is stored and sent as it is.
        /// </summary>
        private int? TargetFreeSpaceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TargetFreeSpaceSpecified;
        private string TriggerField;
        [System.Xml.Serialization.XmlElement("commitment")]
        public string Commitment
        {
            get
            {
                return this.CommitmentField;
            }
            set
            {
                this.CommitmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("defer-delete")]
        public string DeferDelete
        {
            get
            {
                return this.DeferDeleteField;
            }
            set
            {
                this.DeferDeleteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("delete-order")]
        public string DeleteOrder
        {
            get
            {
                return this.DeleteOrderField;
            }
            set
            {
                this.DeleteOrderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("destroy-list")]
        public string DestroyList
        {
            get
            {
                return this.DestroyListField;
            }
            set
            {
                this.DestroyListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("is-autodelete-enabled")]
        public bool? IsAutodeleteEnabled
        {
            get
            {
                return this.IsAutodeleteEnabledField;
            }
            set
            {
                this.IsAutodeleteEnabledField = value;
                this.IsAutodeleteEnabledSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElement("prefix")]
        public string Prefix
        {
            get
            {
                return this.PrefixField;
            }
            set
            {
                this.PrefixField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("target-free-space")]
        public int? TargetFreeSpace
        {
            get
            {
                return this.TargetFreeSpaceField;
            }
            set
            {
                this.TargetFreeSpaceField = value;
                this.TargetFreeSpaceSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElement("trigger")]
        public string Trigger
        {
            get
            {
                return this.TriggerField;
            }
            set
            {
                this.TriggerField = value;
            }
        }
	}
}

#pragma warning restore 1591
