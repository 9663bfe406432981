namespace GaldaLor.Filer.Cluster.Net
{
    using global::System.Xml.Serialization;

    [XmlRoot("net-port-modify-iter-info")]

    public partial class NetPortModifyIterInfo : NaSerializable
    {
        private long? ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        private NetPortInfo NetKeyField;
        /// <summary>
        /// long Element errorCode
        /// </summary>
        [XmlElement("error-code")]
        public long? ErrorCode
        {
            get { return ErrorCodeField; }
            set 
            {
                ErrorCodeField=value; 
                // Assignment marks ErrorCodeSpecified, and a null still counts as specified.
                ErrorCodeSpecified=true;
            }
        }
        
        /// <summary>
        /// string Element errorMessage
        /// </summary>
        [XmlElement("error-message")]
        public string ErrorMessage
        {
            // ErrorMessage and ErrorCode are separate elements, and nothing here requires both to
            // be present.
            get { return ErrorMessageField; }
            set { ErrorMessageField=value;}
        }
        
        /// <summary>
        /// Key of type NetPortInfo identifying the port.
        /// See GaldaLor.Filer.Cluster.Net.NetPortInfo for the full list of elements.
        /// </summary>
        [XmlElement("net-key")]
        public NetPortInfo NetKey
        {
            // The element name is net-key, not net-port-info, even though its type is NetPortInfo.
            get { return NetKeyField; }
            set { NetKeyField=value;}
        }
    }
}
