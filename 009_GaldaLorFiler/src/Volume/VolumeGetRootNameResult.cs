/*
 * Holds the reply to the root-name request: the "volume" child of a "results" element, read as
 * plain text into Volume.
 */
namespace GaldaLor.Filer.Volume
{
    using global::System.Xml.Serialization;
    
    
    /// <remarks/>
    [XmlRoot("results")]
    public partial class VolumeGetRootNameResult : GaldaLor.ApiResult
    {
        /// <summary>
        /// Null when the reply carries no "volume" element.
        /// </summary>
        private string VolumeField;
        /// <summary>
        /// The volume name in the filer.
        /// </summary>
        [XmlElement("volume")]
        public string Volume
        {
            get
            {
                return this.VolumeField;
            }
            set
            {
                this.VolumeField = value;
            }
        }
    }
}
