/*
 * Pairs a shelf-info request with its reply for XmlSerializer. The request class derives from
 * NaApi with the result type as its argument, which ties the storage-shelf-get-shelf-info element
 * to the reply read from a results root. The request carries a channel name and a shelf id. The
 * reply carries bay and disk counts, a bay list, three firmware strings and a shelf type. Only the
 * two counts have Specified flags. Everything else is written or left out according to its value
 * alone.
 */
namespace GaldaLor.Filer.Ses {
    using System = global::System;
    using global::System.Xml.Serialization;
    using System;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("storage-shelf-get-shelf-info")]
    public partial class StorageShelfGetShelfInfo : NaApi<StorageShelfGetShelfInfoResult> {
        /// <summary>
        /// The request fields are independent, and nothing here requires either one to be set
        /// before the request is serialized.
        /// </summary>
        private string ChannelNameField;
        /// <summary>
        /// The shelf id has no Specified flag, unlike bay-count and disk-count in the reply.
        /// </summary>
        private global::System.Nullable<int> ShelfIdField;
        
        [System.Xml.Serialization.XmlElementAttribute("channel-name")]
        public string ChannelName {
            get {
                return this.ChannelNameField;
            }
            set {
                this.ChannelNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("shelf-id")]
        public System.Nullable<int> ShelfId {
            get {
                return this.ShelfIdField;
            }
            set {
                this.ShelfIdField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class StorageShelfGetShelfInfoResult : ApiResult {
        /// <summary>
        /// The bay count is stored as read. Nothing checks it against the length of BayList.
        /// </summary>
        private global::System.Nullable<int> BayCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BayCountSpecified;
        /// <summary>
        /// This is a plain array, so it is null until the reply contains a bay-list element.
        /// </summary>
        private BayInfo[] BayListField;
        private global::System.Nullable<int> DiskCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskCountSpecified;
        private string FirmwareRevAField;
        private string FirmwareRevBField;
        private string FirmwareRevisionField;
        private string ShelfTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute("bay-count")]
        public System.Nullable<int> BayCount {
            get {
                return this.BayCountField;
            }
            set {
                this.BayCountField = value;
                this.BayCountSpecified = true;
            }
        }
        
        /// <summary>
        /// The XmlArray and XmlArrayItem pair expects a bay-list wrapper holding bay-info children.
        /// A wrapper with no children gives an empty array, while an absent wrapper leaves the
        /// property null.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("bay-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("bay-info")]
        public BayInfo[] BayList {
            get {
                return this.BayListField;
            }
            set {
                this.BayListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("disk-count")]
        public System.Nullable<int> DiskCount {
            get {
                return this.DiskCountField;
            }
            set {
                // DiskCount is read separately from BayList and is never derived from it.
                this.DiskCountField = value;
                this.DiskCountSpecified = true;
            }
        }
        
        /// <summary>
        /// XML element names are case-sensitive, so only firmware-rev-A with a capital A fills this
        /// property. A lowercase form is not read into it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("firmware-rev-A")]
        public string FirmwareRevA {
            get {
                return this.FirmwareRevAField;
            }
            set {
                this.FirmwareRevAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("firmware-rev-B")]
        public string FirmwareRevB {
            get {
                return this.FirmwareRevBField;
            }
            set {
                this.FirmwareRevBField = value;
            }
        }
        
        /// <summary>
        /// FirmwareRevision is a separate element from firmware-rev-A and firmware-rev-B. The three
        /// strings are not combined or compared here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("firmware-revision")]
        public string FirmwareRevision {
            get {
                return this.FirmwareRevisionField;
            }
            set {
                this.FirmwareRevisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("shelf-type")]
        public string ShelfType {
            get {
                return this.ShelfTypeField;
            }
            set {
                this.ShelfTypeField = value;
            }
        }
    }
}
