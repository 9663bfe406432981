/*
 * Holds one write-histogram entry, a bin number and its value, as XML elements. Each setter also
 * raises a public Specified flag, which XmlSerializer reads to decide whether that element is
 * written.
 */
namespace GaldaLor.Filer.Vserver.Lun
{
    using GaldaLor;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor.Filer.Vserver.Lun;

    /// <summary>
    /// The WriteHistogramEntry type.</summary>
    [XmlRoot("write-histogram-entry")]
    public partial class WriteHistogramEntry : NaSerializable
    {
        private long? BinNumberField;
        /// <summary>
        /// This flag starts false, so bin-number is left out of the XML until BinNumber is
        /// assigned. Assigning null still sets it true, and only setting the flag to false directly
        /// clears it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BinNumberSpecified;
        private long? BinValueField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BinValueSpecified;
        
        /// <summary>
        /// The bin-number element. <p>Attributes: required-for-create</summary>
        [XmlElement("bin-number")]
        public long? BinNumber
        {
            get
            {
                return BinNumberField;
            }
            set
            {
                BinNumberField = value;
                BinNumberSpecified = true;
            }
        }
        
        /// <summary>
        /// The bin-value element. <p>Attributes: required-for-create</summary>
        [XmlElement("bin-value")]
        public long? BinValue
        {
            get
            {
                return BinValueField;
            }
            set
            {
                BinValueField = value;
                BinValueSpecified = true;
            }
        }
    }
}
