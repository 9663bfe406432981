namespace GaldaLor.Filer.Cluster.Qos
{
    using global::System.Xml.Serialization;

    [XmlRoot("results")]

    public partial class QosPolicyGroupGetResult : ApiResult
    {
        private QosPolicyGroupInfo AttributesField;
        /// <summary>
        /// Element attributes of type QosPolicyGroupInfo returned by
        /// the API.
        /// </summary>
        [XmlElement("attributes")]
        public QosPolicyGroupInfo Attributes
        {
            // It can be null when the reply has no attributes element, so check it before reading
            // its members.
            get { return AttributesField; }
            set { AttributesField=value;}
        }
    }
}
