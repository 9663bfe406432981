namespace GaldaLor.Filer.Cluster.Aggr
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// The aggr-check-spare-low API is used to check if spares of any type are missing. Returns an indication of whether spares are missing or not.
    /// </summary>
    [XmlRoot("aggr-check-spare-low")]
    public partial class AggrCheckSpareLow : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Aggr.AggrCheckSpareLowResult>
    {
        private string NodeNameField;
        /// <summary>
        /// Node
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName
        {
            // When no node-name is set, the null string is left out of the request rather than
            // sent as an empty element.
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
