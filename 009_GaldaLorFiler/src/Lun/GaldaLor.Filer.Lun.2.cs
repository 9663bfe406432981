/*
 * Holds three LUN request and reply pairs keyed by a path string, plus three data records.
 * LunSetSerialNumber sends a path and a serial number and gets an empty reply. LunGetOccupiedSize
 * and LunGetComment each send a path and read back one value. LunCloneListsInfo, IscsiPrNexus and
 * ConflictingInitiatorInfo derive from NaSerializable, hold only strings and have no paired reply.
 */
namespace GaldaLor.Filer.Lun {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Both strings are sent as given, and a null one is simply left out of the request.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("lun-set-serial-number")]
    public class LunSetSerialNumber : GaldaLor.NaApi<GaldaLor.Filer.Lun.LunSetSerialNumberResult> {
        private string pathField;

        private string serialNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("serial-number")]
        public string SerialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class LunSetSerialNumberResult : GaldaLor.ApiResult {
    }
    
    /// <summary>
    /// Sends only the path; the reply's single value arrives in LunGetOccupiedSizeResult.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("lun-get-occupied-size")]
    public class LunGetOccupiedSize : GaldaLor.NaApi<GaldaLor.Filer.Lun.LunGetOccupiedSizeResult> {
        private string pathField;
        
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class LunGetOccupiedSizeResult : GaldaLor.ApiResult {
        /// <summary>
        /// A decimal rather than a long, so the occupied-size text is parsed as xs:decimal. A value
        /// with a fraction or one beyond the long range still fits, and a missing element leaves
        /// null.
        /// </summary>
        private System.Nullable<decimal> occupiedSizeField;
        
        [System.Xml.Serialization.XmlElementAttribute("occupied-size")]
        public System.Nullable<decimal> OccupiedSize {
            get {
                return this.occupiedSizeField;
            }
            set {
                this.occupiedSizeField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("lun-get-comment")]
    public class LunGetComment : GaldaLor.NaApi<GaldaLor.Filer.Lun.LunGetCommentResult> {
        private string pathField;
        
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class LunGetCommentResult : GaldaLor.ApiResult {
        /// <summary>
        /// Null when the reply has no comment element. This is distinct from an empty comment
        /// element, which reads back as an empty string.
        /// </summary>
        private string commentField;
        
        [System.Xml.Serialization.XmlElementAttribute("comment")]
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
    }

    /// <summary>
    /// The record form of a LUN path, with no paired reply; it carries only the path element.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("lun-clone-lists-info")]
    public class LunCloneListsInfo : GaldaLor.NaSerializable {
        private string pathField;
        
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
    }

    /// <summary>
    /// All three parts, including isid and tpgtag, are strings, so no numeric parsing or range
    /// check happens on them here.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("iscsi-pr-nexus")]
    public class IscsiPrNexus : GaldaLor.NaSerializable {
        private string initiatorField;

        private string isidField;

        private string tpgtagField;
        
        [System.Xml.Serialization.XmlElementAttribute("initiator")]
        public string Initiator {
            get {
                return this.initiatorField;
            }
            set {
                this.initiatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("isid")]
        public string Isid {
            get {
                return this.isidField;
            }
            set {
                this.isidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tpgtag")]
        public string Tpgtag {
            get {
                return this.tpgtagField;
            }
            set {
                this.tpgtagField = value;
            }
        }
    }

    /// <summary>
    /// The local and partner OS types are kept as separate strings alongside the initiator name,
    /// and nothing here compares them.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("conflicting-initiator-info")]
    public class ConflictingInitiatorInfo : GaldaLor.NaSerializable {
        private string initiatorLocalOsTypeField;

        private string initiatorNameField;

        private string initiatorPartnerOsTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute("initiator-local-os-type")]
        public string InitiatorLocalOsType {
            get {
                return this.initiatorLocalOsTypeField;
            }
            set {
                this.initiatorLocalOsTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("initiator-name")]
        public string InitiatorName {
            get {
                return this.initiatorNameField;
            }
            set {
                this.initiatorNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("initiator-partner-os-type")]
        public string InitiatorPartnerOsType {
            get {
                return this.initiatorPartnerOsTypeField;
            }
            set {
                this.initiatorPartnerOsTypeField = value;
            }
        }
    }
}
