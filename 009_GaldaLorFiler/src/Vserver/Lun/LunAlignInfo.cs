namespace GaldaLor.Filer.Vserver.Lun
{
    using global::System.Xml.Serialization;


    [XmlRoot("lun-align-info")]
    public partial class LunAlignInfo : NaSerializable
    {
        private long? PartitionCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PartitionCountSpecified;
        private long? ReadPartialBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReadPartialBlocksSpecified;
        private long? WritePartialBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool WritePartialBlocksSpecified;
        /// <summary>
        /// <para>Whether the LUN is properly aligned.</para>
        /// </summary>
        [XmlElement("alignment")]
        public string Alignment { get; set; }

        /// <summary>
        /// <para>The multiprotocol type of the LUN.</para>
        /// </summary>
        [XmlElement("multiprotocol-type")]
        public string MultiprotocolType { get; set; }

        /// <summary>
        /// <para>The number of partitions on the LUN.</para>
        /// </summary>
        [XmlElement("partition-count")]
        public long? PartitionCount
        {
            // The partition count is a separate counter. It is read from the response, not
            // computed from PartitionTable, so the two are not checked against each other here.
            get { return PartitionCountField; }
            set
            {
                PartitionCountField = value;
                // Any assignment, null included, raises the flag. Deserialization goes through
                // this setter too, so a value read from a response is marked as specified.
                PartitionCountSpecified = true;
            }
        }

        /// <summary>
        /// <para>The partioning scheme for LUN partitions.</para>
        /// </summary>
        [XmlElement("partition-scheme")]
        public string PartitionScheme { get; set; }

        /// <summary>
        /// <para>A table of information about partitions on the LUN.</para>
        /// </summary>
        [XmlArrayAttribute("partition-table")]
        [XmlArrayItemAttribute("partition-list-entry")]
        public global::GaldaLor.Filer.Cluster.Lun.PartitionListEntry[] PartitionTable { get; set; }

        /// <summary>
        /// <para>The LUN path.</para>
        /// </summary>
        [XmlElement("path")]
        public string Path { get; set; }

        /// <summary>
        /// <para>Breakdown of read operations based on alignment - a table
        /// containing a set of histograms. Each histogram is broken down into
        /// multiple fixed length (8-KB) bins. The ith bin for i = 0-7 give the
        /// number of read requests of transfer size 8 KB of which the data
        /// buffer address in memory or starting LBA in storage had an
        /// alignment of i with respect to the natural LUN alignment of 512
        /// bytes. The 9th bin of every histogram give the number of
        /// read requests that have their starting address aligned to within
        /// 512byte (LUN's logical sector size) boundary but not otherwise
        /// aligned to continue writing partial blocks to.
        /// Histogram with more bins follow 8 byte histogram. As the
        /// Block size increases, the number of bins also increases by 8.
        /// This element is expanded using &lt;read-alignment-histogram&gt; tag.
        /// At this time this element can only contain the following types:
        /// (&lt;read-alignment-histogram&gt;, &lt;read-histogram-entry&gt;).</para>
        /// </summary>
        [XmlArrayAttribute("read-alignment-histogram")]
        [XmlArrayItemAttribute("read-histogram-entry")]
        public global::GaldaLor.Filer.Cluster.Lun.ReadHistogramEntry[] ReadAlignmentHistogram { get; set; }

        /// <summary>
        /// <para>A counter of how many times the LUN has written partial
        /// blocks to continue writing partial blocks to.</para>
        /// </summary>
        [XmlElement("read-partial-blocks")]
        public long? ReadPartialBlocks
        {
            // Counts partial-block reads. Each histogram entry holds a bin for every 512-byte
            // offset within the block plus one extra bin, so the 8 KB histogram has bins 0 to 7
            // and a ninth. Each larger block size adds 8 more bins.
            get { return ReadPartialBlocksField; }
            set
            {
                ReadPartialBlocksField = value;
                ReadPartialBlocksSpecified = true;
            }
        }

        /// <summary>
        /// <para>The Vserver containing the LUN.</para>
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver { get; set; }

        /// <summary>
        /// <para>Breakdown of write operations based on alignment - a table
        /// containing a set of histograms. Each histogram is broken down into
        /// multiple fixed length (8-KB) bins. The ith bin for i = 0-7 give the
        /// number of write requests of transfer size 8 KB of which the data
        /// buffer address in memory or starting LBA in storage had an alignment
        /// of i with respect to the natural LUN alignment of 512 bytes. The 9th
        /// bin of every histogram give the number of write requests that have
        /// their starting address aligned to within 512byte (LUN's logical sector
        /// size) boundary but not otherwise aligned to continue writing partial
        /// blocks to. Histogram with more bins follow 8 byte histogram.
        /// As the Block size increases, the number of bins also increases by
        /// 8. This element is expanded using &lt;write-alignment-histogram&gt; tag.
        /// At this time this element can only contain the following types:
        /// (&lt;write-alignment-histogram&gt;, &lt;write-histogram-entry&gt;).</para>
        /// </summary>
        [XmlArrayAttribute("write-alignment-histogram")]
        [XmlArrayItemAttribute("write-histogram-entry")]
        public WriteHistogramEntry[] WriteAlignmentHistogram { get; set; }

        /// <summary>
        /// <para>A counter of how many times the LUN has written partial
        /// blocks to continue writing partial blocks to.</para>
        /// </summary>
        [XmlElement("write-partial-blocks")]
        public long? WritePartialBlocks
        {
            // Same pattern as ReadPartialBlocks. The histogram arrays have no flag: null means the
            // element was missing, while an empty array means it was present with no entries.
            get { return WritePartialBlocksField; }
            set
            {
                WritePartialBlocksField = value;
                WritePartialBlocksSpecified = true;
            }
        }
    }
}
