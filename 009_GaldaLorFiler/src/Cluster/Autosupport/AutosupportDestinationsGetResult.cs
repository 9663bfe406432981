/*
 * Holds the reply to the destinations request: a "results" element whose "attributes" child is
 * read into one AutosupportDestinationsInfo.
 */
namespace GaldaLor.Filer.Cluster.Autosupport
{
    using global::System.Xml.Serialization;
    
    
    /// <remarks/>
    [XmlRoot("results")]
    public partial class AutosupportDestinationsGetResult : GaldaLor.ApiResult
    {
        /// <summary>
        /// Null when the reply has no "attributes" element; the getter returns the stored object
        /// itself, not a copy.
        /// </summary>
        private GaldaLor.Filer.Cluster.Autosupport.AutosupportDestinationsInfo AttributesField;
        /// <summary>
        /// Autosupport Destinations at the Node specified.
        /// </summary>
        [XmlElement("attributes")]
        public GaldaLor.Filer.Cluster.Autosupport.AutosupportDestinationsInfo Attributes
        {
            get
            {
                return this.AttributesField;
            }
            set
            {
                this.AttributesField = value;
            }
        }
    }
}
