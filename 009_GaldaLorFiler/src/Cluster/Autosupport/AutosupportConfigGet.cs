namespace GaldaLor.Filer.Cluster.Autosupport {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Obtains general configuration information.
    /// </summary>

    [XmlRoot("autosupport-config-get")]
    public partial class AutosupportConfigGet : global::GaldaLor.NaApi<AutosupportConfigGetResult>
    {
        private AutosupportConfigInfo DesiredAttributesField;
        private string NodeNameField;

        [XmlElement("desired-attributes")]
        public AutosupportConfigInfo DesiredAttributes {
            get { return DesiredAttributesField; }
            // Same type as the result's Attributes.
            set { DesiredAttributesField = value; }
        }
        
        /// <summary>
        /// Specifies the node to query for which the autosupport settings should be retrieved. The task-node on which this RPC is handled is an optional parameter.
        /// </summary>
        
        [XmlElement("node-name")]
        public string NodeName {
            get { return NodeNameField; }
            // Optional. A null value leaves the element out.
            set { NodeNameField = value; }
        }
    }

    /// <summary>
    /// ZAPI results for the <see cref="AutosupportConfigGet"/> API.
    /// </summary>

    [XmlRoot("results")]
    public partial class AutosupportConfigGetResult : global::GaldaLor.ApiResult
    {
        private AutosupportConfigInfo AttributesField;

        [XmlElement("attributes")]
        public AutosupportConfigInfo Attributes {
            get { return AttributesField; }
            // Null when no attributes element comes back.
            set { AttributesField = value; }
        }
    }
}
