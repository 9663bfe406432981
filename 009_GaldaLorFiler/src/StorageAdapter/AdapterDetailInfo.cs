/*
 * Holds details for one storage adapter: a name and a type string plus three optional nested
 * objects for FC, parallel SCSI and SAS data. Nothing here ties AdapterType to which nested object
 * is filled, so a reader checks each one for null.
 */
namespace GaldaLor.Filer.StorageAdapter {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("adapter-detail-info")]
    public class AdapterDetailInfo : NaSerializable {
        
        /// <summary>
        /// The nested objects stay null when their elements are absent, and a null one is left out
        /// when writing.
        /// </summary>
        private GaldaLor.Filer.StorageAdapter.AdapterFcInfo adapterFcField;
        
        private string adapterNameField;
        
        private GaldaLor.Filer.StorageAdapter.AdapterParallelScsiInfo adapterParallelScsiField;
        
        private GaldaLor.Filer.StorageAdapter.AdapterSasInfo adapterSasField;

        /// <summary>
        /// A string read as given; it isn't mapped to an enum or checked against the three nested
        /// objects.
        /// </summary>
        private string adapterTypeField;

        [System.Xml.Serialization.XmlElementAttribute("adapter-fc")]
        public GaldaLor.Filer.StorageAdapter.AdapterFcInfo AdapterFc {
            get {
                return this.adapterFcField;
            }
            set {
                this.adapterFcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("adapter-name")]
        public string AdapterName {
            get {
                return this.adapterNameField;
            }
            set {
                this.adapterNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("adapter-parallel-scsi")]
        public GaldaLor.Filer.StorageAdapter.AdapterParallelScsiInfo AdapterParallelScsi {
            get {
                return this.adapterParallelScsiField;
            }
            set {
                this.adapterParallelScsiField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("adapter-sas")]
        public GaldaLor.Filer.StorageAdapter.AdapterSasInfo AdapterSas {
            get {
                return this.adapterSasField;
            }
            set {
                this.adapterSasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("adapter-type")]
        public string AdapterType {
            get {
                return this.adapterTypeField;
            }
            set {
                this.adapterTypeField = value;
            }
        }
    }
}
