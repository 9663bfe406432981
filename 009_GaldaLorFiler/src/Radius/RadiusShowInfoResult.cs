/*
 * Maps a request with no parameters and its reply, which reports an is-available flag and a list
 * of RadiusServerListEntryInfo entries.
 */
namespace GaldaLor.Filer.Radius {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Has no members, so it serializes as an empty radius-show-info element.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("radius-show-info")]
    public class RadiusShowInfo : NaApi<RadiusShowInfoResult> {
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class RadiusShowInfoResult : ApiResult {
        
        private bool? isAvailableField;
        
        private RadiusServerListEntryInfo[] radiusServerListEntriesField;

        [System.Xml.Serialization.XmlElementAttribute("is-available")]
        public bool? IsAvailable {
            get {
                return this.isAvailableField;
            }
            set {
                this.isAvailableField = value;
            }
        }
        
        /// <summary>
        /// Read from a radius-server-list-entries wrapper whose children are
        /// radius-server-list-entry-info elements; the order of the two attributes has no effect.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("radius-server-list-entries")]
        [System.Xml.Serialization.XmlArrayItemAttribute("radius-server-list-entry-info")]
        public RadiusServerListEntryInfo[] RadiusServerListEntries {
            get {
                return this.radiusServerListEntriesField;
            }
            set {
                this.radiusServerListEntriesField = value;
            }
        }
    }
}
