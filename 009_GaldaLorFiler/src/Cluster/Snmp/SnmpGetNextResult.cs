using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snmp
{
    /// <summary>
    /// This is for accepting/parsing snmp-get-next command result
    /// </summary>
    [XmlRoot(ElementName = "results")]
    public partial class SnmpGetNextResult : global::GaldaLor.ApiResult
    {
        private bool? IsValueHexadecimalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsValueHexadecimalSpecified;
        private string NextObjectIdField;
        private string ValueField;
        /// <summary>
        /// If this value is 'true', the 'value' element contains a hexadecimal value.
        /// </summary>
        [XmlElement("is-value-hexadecimal")]
        public bool? IsValueHexadecimal
        {
            // When true, Value holds hexadecimal digits rather than readable text, so decode it
            // before display.
            get { return IsValueHexadecimalField; }
            set { IsValueHexadecimalField = value; IsValueHexadecimalSpecified = true; }
        }

        /// <summary>
        /// The real next object identifier (OID) in the management information base (MIB).
        /// </summary>
        [XmlElement("next-object-id")]
        public string NextObjectId
        {
            // This can differ from the requested id. Feed it back as ObjectId to continue the
            // walk.
            get { return NextObjectIdField; }
            set { NextObjectIdField = value; }
        }

        /// <summary>
        /// The value of the `next-object-id` result object.
        /// </summary>
        [XmlElement("value")]
        public string Value
        {
            get { return ValueField; }
            set { ValueField = value; }
        }
    }
}
