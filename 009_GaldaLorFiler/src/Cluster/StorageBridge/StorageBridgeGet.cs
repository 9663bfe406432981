namespace GaldaLor.Filer.Cluster.StorageBridge
{
    /// <summary>
    ///<para>Get selected information on a storage bridge.</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("storage-bridge-get")]
    public partial class StorageBridgeGet : NaApi<StorageBridgeGetResult>
    {
        private GaldaLor.Filer.Cluster.StorageBridge.StorageBridgeInfo DesiredAttributesField;
        private string NameField;
        /// <summary>
        ///<para>
        ///The desired attributes that are to be returned if they exist.
        /// The input for this element is of type
        ///"storage-bridge-info" (<a href="#storage-bridge-info">StorageBri
        ///dgeInfo</a>).
        ///</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.StorageBridge.StorageBridgeInfo DesiredAttributes
        {
            get
            {
                // Template object: set the StorageBridgeInfo fields wanted back, and the response
                // Attributes carries them.
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }

        /// <summary>
        ///<para>
        ///Unique name for this storage bridge.  It should be the same
        ///as shown by "storage show bridge".
        ///</para>
        ///<para>Properties: string, required</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name
        {
            get
            {
                // Must match the name shown by "storage show bridge". It is required, and nothing
                // here checks it.
                return this.NameField;
            }
            set
            {
                this.NameField = value;
            }
        }
    }

    /// <summary>
    ///<para></para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class StorageBridgeGetResult : ApiResult
    {
        private GaldaLor.Filer.Cluster.StorageBridge.StorageBridgeInfo AttributesField;
        /// <summary>
        ///<para>
        ///The storage bridge attributes that were enumerated in the <desired-attributes> section of the request.
        /// The output is of type
        ///"storage-bridge-info" (<a href="#storage-bridge-info">StorageBri
        ///dgeInfo</a>).
        ///</para>
        ///<para>Attributes: non-null, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("attributes")]
        public GaldaLor.Filer.Cluster.StorageBridge.StorageBridgeInfo Attributes
        {
            get
            {
                // Fields not asked for through DesiredAttributes may come back null.
                return this.AttributesField;
            }
            set
            {
                this.AttributesField = value;
            }
        }
    }
}
