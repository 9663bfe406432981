/*
 * Holds the reply of the spare-low check: the serializer reads a "results" element into this type
 * and fills IsSpareLow from its "is-spare-low" child.
 */
namespace GaldaLor.Filer.Cluster.Aggr
{
    using global::System.Xml.Serialization;
    
    
    /// <remarks/>
    [XmlRoot("results")]
    public partial class AggrCheckSpareLowResult : GaldaLor.ApiResult
    {
        /// <summary>
        /// Stays null when the reply has no "is-spare-low" element, so null means "not reported",
        /// not false.
        /// </summary>
        private bool? IsSpareLowField;
        /// <summary>
        /// Indicates if spares are missing
        /// </summary>
        [XmlElement("is-spare-low")]
        public bool? IsSpareLow
        {
            get
            {
                return this.IsSpareLowField;
            }
            set
            {
                this.IsSpareLowField = value;
            }
        }
    }
}
