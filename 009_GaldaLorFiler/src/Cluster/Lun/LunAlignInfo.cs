/*
 * Serializable description of one LUN's alignment state under a lun-align-info element. It holds
 * identifying strings such as path and vserver, a partition count, scheme and table, and separate
 * read and write alignment histograms with partial-block counts. The three nullable counts each
 * carry a Specified flag, while the strings and arrays are simply omitted when null.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Lun {
    [XmlRoot(ElementName = "lun-align-info")]
    public partial class LunAlignInfo : NaSerializable {
        private string AlignmentField;
        private string MultiprotocolTypeField;
        private global::System.Nullable<long> PartitionCountField;
        /// <summary>
        /// Set whenever PartitionCount is assigned. PartitionCount is stored independently of
        /// PartitionTable, so nothing here keeps the count equal to the table's length.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PartitionCountSpecified;
        private string PartitionSchemeField;
        /// <summary>
        /// Each table entry is written as a partition-list-entry element inside partition-table.
        /// </summary>
        private PartitionListEntry[] PartitionTableField;
        private string PathField;
        /// <summary>
        /// The read and write histograms use different entry types, read-histogram-entry and
        /// write-histogram-entry, so they cannot share one array.
        /// </summary>
        private ReadHistogramEntry[] ReadAlignmentHistogramField;
        private global::System.Nullable<long> ReadPartialBlocksField;
        /// <summary>
        /// ReadPartialBlocks and WritePartialBlocks have separate flags, so a record may fill one
        /// count and leave the other unset.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReadPartialBlocksSpecified;
        private string VserverField;
        private WriteHistogramEntry[] WriteAlignmentHistogramField;
        private global::System.Nullable<long> WritePartialBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool WritePartialBlocksSpecified;
        /// <summary>
        /// Alignment is carried as free text, and no set of values is enforced.
        /// </summary>
        [XmlElement(ElementName = "alignment", DataType="string")]
        public string Alignment { get { return this.AlignmentField; } set { this.AlignmentField = value; } }

        [XmlElement(ElementName = "multiprotocol-type", DataType="string")]
        public string MultiprotocolType { get { return this.MultiprotocolTypeField; } set { this.MultiprotocolTypeField = value; } }

        [XmlElement(ElementName = "partition-count")]
        public global::System.Nullable<long> PartitionCount { get { return this.PartitionCountField; } set { this.PartitionCountField = value; this.PartitionCountSpecified = true; } }

        [XmlElement(ElementName = "partition-scheme", DataType="string")]
        public string PartitionScheme { get { return this.PartitionSchemeField; } set { this.PartitionSchemeField = value; } }

        [XmlArray("partition-table")]
        [XmlArrayItem("partition-list-entry", IsNullable=false)]
        public PartitionListEntry[] PartitionTable { get { return this.PartitionTableField; } set { this.PartitionTableField = value; } }

        /// <summary>
        /// Path and Vserver are plain strings with no format checks.
        /// </summary>
        [XmlElement(ElementName = "path", DataType="string")]
        public string Path { get { return this.PathField; } set { this.PathField = value; } }

        [XmlArray("read-alignment-histogram")]
        [XmlArrayItem("read-histogram-entry", IsNullable=false)]
        public ReadHistogramEntry[] ReadAlignmentHistogram { get { return this.ReadAlignmentHistogramField; } set { this.ReadAlignmentHistogramField = value; } }

        [XmlElement(ElementName = "read-partial-blocks")]
        public global::System.Nullable<long> ReadPartialBlocks { get { return this.ReadPartialBlocksField; } set { this.ReadPartialBlocksField = value; this.ReadPartialBlocksSpecified = true; } }

        [XmlElement(ElementName = "vserver", DataType="string")]
        public string Vserver { get { return this.VserverField; } set { this.VserverField = value; } }

        [XmlArray("write-alignment-histogram")]
        [XmlArrayItem("write-histogram-entry", IsNullable=false)]
        public WriteHistogramEntry[] WriteAlignmentHistogram { get { return this.WriteAlignmentHistogramField; } set { this.WriteAlignmentHistogramField = value; } }

        [XmlElement(ElementName = "write-partial-blocks")]
        public global::System.Nullable<long> WritePartialBlocks { get { return this.WritePartialBlocksField; } set { this.WritePartialBlocksField = value; this.WritePartialBlocksSpecified = true; } }
    }
}
