/*
 * Represents one bin of a write histogram as a pair of nullable numbers, a bin number and the
 * value stored in it, serialized as write-histogram-entry.
 */
namespace GaldaLor.Filer.Cluster.Lun
{
    using global::GaldaLor.Filer.Cluster.Lun;
    
    /// <summary>
    /// Write Histogram Entry
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("write-histogram-entry")]
    public partial class WriteHistogramEntry : NaSerializable
    {
        private long? BinNumberField;
        /// <summary>
        /// Each property's setter raises its own Specified flag, which lets the serializer write
        /// bin-number and bin-value independently; an entry whose BinValue was never set writes
        /// only bin-number.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BinNumberSpecified;
        private long? BinValueField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BinValueSpecified;
        /// <summary>
        /// Unique identifier for a value in a bin
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("bin-number")]
        public long? BinNumber
        {
            get
            {
                return this.BinNumberField;
            }
            set
            {
                this.BinNumberField = value;
                // Raised after the value is stored, whether or not that value is null.
                this.BinNumberSpecified = true;
            }
        }
        
        /// <summary>
        /// Value in a bin
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("bin-value")]
        public long? BinValue
        {
            get
            {
                return this.BinValueField;
            }
            set
            {
                this.BinValueField = value;
                this.BinValueSpecified = true;
            }
        }
    }
}
