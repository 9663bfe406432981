/*
 * Holds the reply to the DR status request, reading a "results" element whose "dr-status" wrapper
 * lists one StorageDrStatus per "storage-dr-status" child.
 */
namespace GaldaLor.Filer.Vfiler
{
    using global::System.Xml.Serialization;
    
    
    /// <remarks/>
    [XmlRoot("results")]
    public partial class VfilerDrGetStatusResult : GaldaLor.ApiResult
    {
        /// <summary>
        /// Null when the "dr-status" wrapper is absent; items keep document order.
        /// </summary>
        private GaldaLor.Filer.Vfiler.StorageDrStatus[] DrStatusField;
        /// <summary>
        /// DR relationship status for the vFiler unit
        /// </summary>
        [XmlArrayItem("storage-dr-status")]
        [XmlArray("dr-status")]
        public GaldaLor.Filer.Vfiler.StorageDrStatus[] DrStatus
        {
            get
            {
                return this.DrStatusField;
            }
            set
            {
                this.DrStatusField = value;
            }
        }
    }
}
