using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snmp
{
    /// <summary>
    /// Retrieves the next value of an SNMP object.
    /// </summary>
    [XmlRoot(ElementName = "snmp-get-next")]
    public partial class SnmpGetNext : global::GaldaLor.NaApi<SnmpGetNextResult>
    {
        private string ObjectIdField;
        /// <summary>
        /// The object identifier (OID) in the management information base (MIB) whose next value is retrieved.
        /// </summary>
        [XmlElement("object-id")]
        public string ObjectId
        {
            // To walk the MIB one object per call, pass the NextObjectId from the previous result.
            get { return ObjectIdField; }
            set { ObjectIdField = value; }
        }
    }
}
