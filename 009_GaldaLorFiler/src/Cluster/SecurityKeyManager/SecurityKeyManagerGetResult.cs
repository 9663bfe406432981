namespace GaldaLor.Filer.Cluster.SecurityKeyManager
{
    using global::System.Xml.Serialization;

    [XmlRoot("results")]

    public partial class SecurityKeyManagerGetResult : ApiResult
    {
        private KeyManagerInfo AttributesField;
        /// <summary>
        /// Element attributes of type KeyManagerInfo returned by
        /// the API. 
        /// Hint: The Key Manager information.
        /// </summary>
        [XmlElement("attributes")]
        public KeyManagerInfo Attributes
        {
            // Every reply here uses the root name results, so the NaApi type argument on the
            // request picks this class.
            get { return AttributesField; }
            set { AttributesField=value;}
        }
    }
}
