namespace GaldaLor.Filer.Cluster.Autosupport
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Gets the Autosupport destinations information.
    /// </summary>
    [XmlRoot("autosupport-destinations-get")]
    public partial class AutosupportDestinationsGet : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Autosupport.AutosupportDestinationsGetResult>
    {
        private GaldaLor.Filer.Cluster.Autosupport.AutosupportDestinationsInfo DesiredAttributesField;
        private string NodeNameField;
        /// <summary>
        /// The XML configuration associated with the AutoSupport destinations for a specified node
        /// </summary>
        [XmlElement("desired-attributes")]
        public GaldaLor.Filer.Cluster.Autosupport.AutosupportDestinationsInfo DesiredAttributes
        {
            // desired-attributes takes an AutosupportDestinationsInfo used as a template. A null
            // value leaves the element out of the request entirely.
            get
            {
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }

        /// <summary>
        /// The name of the node from which autosupport destinations attributes are to be gathered.
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName
        {
            // The node name is a plain string. A name that matches no node is not detected on this
            // side.
            get
            {
                return this.NodeNameField;
            }
            set
            {
                this.NodeNameField = value;
            }
        }
    }
}
