/*
 * Pairs an iterator-next request with its reply for XmlSerializer. The request sends a tag string
 * and a maximum count. The reply gives a record count and an array of status entries.
 */
namespace GaldaLor.Filer.Snapvault {
    using System = global::System;
    using global::System.Xml.Serialization;
    using System;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("snapvault-primary-relationship-status-list-iter-next")]
    public partial class SnapvaultPrimaryRelationshipStatusListIterNext : NaApi<SnapvaultPrimaryRelationshipStatusListIterNextResult> {
        /// <summary>
        /// The maximum has no Specified flag. Its value, including zero or a negative, is passed on
        /// unchecked.
        /// </summary>
        private global::System.Nullable<long> MaximumField;
        /// <summary>
        /// The tag is sent exactly as assigned. Nothing in this class produces it or checks it.
        /// </summary>
        private string TagField;
        
        [System.Xml.Serialization.XmlElementAttribute("maximum")]
        public System.Nullable<long> Maximum {
            get {
                return this.MaximumField;
            }
            set {
                this.MaximumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SnapvaultPrimaryRelationshipStatusListIterNextResult : ApiResult {
        /// <summary>
        /// Records is read as sent. Nothing checks it against the length of StatusList, and nothing
        /// compares it with Maximum.
        /// </summary>
        private global::System.Nullable<long> RecordsField;
        private SnapvaultStatusInfo[] StatusListField;
        
        [System.Xml.Serialization.XmlElementAttribute("records")]
        public System.Nullable<long> Records {
            get {
                return this.RecordsField;
            }
            set {
                this.RecordsField = value;
            }
        }
        
        /// <summary>
        /// The entries come wrapped in status-list, one snapvault-status-info per entry. A missing
        /// wrapper leaves the property null.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("status-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("snapvault-status-info")]
        public SnapvaultStatusInfo[] StatusList {
            get {
                return this.StatusListField;
            }
            set {
                this.StatusListField = value;
            }
        }
    }
}
