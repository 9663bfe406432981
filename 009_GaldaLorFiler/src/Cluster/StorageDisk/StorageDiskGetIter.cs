/*
 * Builds a <storage-disk-get-iter> request. StorageDiskInfo types both Query and
 * DesiredAttributes, and the request also carries an optional record limit and a tag string. Its
 * NaApi base takes StorageDiskGetIterResult as the type argument.
 */
namespace GaldaLor.Filer.Cluster.StorageDisk {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("storage-disk-get-iter")]
    public partial class StorageDiskGetIter : GaldaLor.NaApi<StorageDiskGetIterResult> {
        private GaldaLor.Filer.Cluster.StorageDisk.StorageDiskInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// Starts false, so a new request omits &lt;max-records&gt;. XmlSerializer finds this flag
        /// by its name, and XmlIgnore keeps the flag itself out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.StorageDisk.StorageDiskInfo QueryField;
        private string TagField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.StorageDisk.StorageDiskInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // MaxRecords = 200 stores 200 and raises the flag, giving
                // <max-records>200</max-records>. The flag stays up after a later null assignment.
                this.MaxRecordsSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.StorageDisk.StorageDiskInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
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
}
