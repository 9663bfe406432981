/*
 * Groups three nested attribute records (check, start and status) under one
 * aggr-64bit-upgrade-attributes element for the XML serializer. Each property only reads or writes
 * its backing field, with no Specified flags or checks. Any of the three can be null: a null one
 * is left out of the output, and a missing element reads back as null.
 */
namespace GaldaLor.Filer.Cluster.Aggr
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Summary for Aggr64bitUpgradeAttributes
    ///
    /// NOTE: This class is not documented
    /// </summary>
    [XmlRoot("aggr-64bit-upgrade-attributes")]
    public partial class Aggr64bitUpgradeAttributes : NaSerializable
    {
        /// <summary>
        /// No constructor sets these fields here, so all three start null until assigned or read
        /// from XML.
        /// </summary>
        private AggrCheckAttributes AggrCheckAttributesField;
        private AggrStartAttributes AggrStartAttributesField;
        private AggrStatusAttributes AggrStatusAttributesField;
        /// <summary>
        /// The AggrCheckAttributes property
        /// </summary>
        [XmlElement("aggr-check-attributes")]
        public AggrCheckAttributes AggrCheckAttributes
        {
            get { return this.AggrCheckAttributesField; }
            set { this.AggrCheckAttributesField = value; }
        }

        /// <summary>
        /// The AggrStartAttributes property
        /// </summary>
        [XmlElement("aggr-start-attributes")]
        public AggrStartAttributes AggrStartAttributes
        {
            get { return this.AggrStartAttributesField; }
            set { this.AggrStartAttributesField = value; }
        }

        /// <summary>
        /// The AggrStatusAttributes property
        /// </summary>
        [XmlElement("aggr-status-attributes")]
        public AggrStatusAttributes AggrStatusAttributes
        {
            get { return this.AggrStatusAttributesField; }
            set { this.AggrStatusAttributesField = value; }
        }
    }
}
