/*
 * Request that names disks in a disk-list of disk-name items and carries three optional booleans:
 * force, is-data-partition and is-root-partition. Each boolean is written only after its setter
 * has run, because the setter also turns on the matching Specified flag.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Disk
{
    [XmlRoot("disk-sanown-remove-ownership")]
    public partial class DiskSanownRemoveOwnership : NaApi<DiskSanownRemoveOwnershipResult>
    {
        /// <summary>
        /// Serialized as a disk-list element wrapping one disk-name element per string. A null
        /// array writes no wrapper at all.
        /// </summary>
        private string[] DiskListField;
        private Nullable<bool> ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private Nullable<bool> IsDataPartitionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDataPartitionSpecified;
        private Nullable<bool> IsRootPartitionField;
        /// <summary>
        /// Like the other two flags, this stays false until IsRootPartition is assigned, so a
        /// freshly built request sends none of the three booleans.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsRootPartitionSpecified;
        [XmlArrayItemAttribute("disk-name")]
        [XmlArray("disk-list")]
        public string[] DiskList
        {
            get { return this.DiskListField; }
            set { this.DiskListField = value; }
        }

        [XmlElement("force")]
        public Nullable<bool> Force
        {
            get { return this.ForceField; }
            set { this.ForceField = value; ForceSpecified = true;}
        }

        [XmlElement("is-data-partition")]
        public Nullable<bool> IsDataPartition
        {
            get { return this.IsDataPartitionField; }
            set { this.IsDataPartitionField = value; IsDataPartitionSpecified = true;}
        }

        [XmlElement("is-root-partition")]
        public Nullable<bool> IsRootPartition
        {
            get { return this.IsRootPartitionField; }
            set { this.IsRootPartitionField = value; IsRootPartitionSpecified = true;}
        }
    }
}
