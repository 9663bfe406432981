namespace GaldaLor.Filer.Cluster.Netgroup
{
    using global::System.Xml.Serialization;

    [XmlRoot("results")]

    public partial class NetgroupsFileGetResult : ApiResult
    {
        private NetgroupsFileConfigInfo AttributesField;
        /// <summary>
        /// Element attributes of type NetgroupsFileConfigInfo returned by
        /// the API.
        /// </summary>
        [XmlElement("attributes")]
        public NetgroupsFileConfigInfo Attributes
        {
            // It can be null when the reply has no attributes element, so check before reading its
            // members.
            get { return AttributesField; }
            set { AttributesField=value;}
        }
    }
}
