/*
 * Groups iSCSI statistics into four nested objects, for CDB, error, received and transmitted data,
 * plus a vserver name. XmlSerializer reads each object from, or writes it to, its own child
 * element. The class only stores what it is given and never combines the four blocks or checks
 * them against each other.
 */
namespace GaldaLor.Filer.Cluster.Iscsi {
    using System = global::System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("iscsi-stats-info")]
    public partial class IscsiStatsInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// Any of the four may be null. A reply lacking a given stats element leaves that field
        /// null, and a null field is left out when writing, so check each one before reading into
        /// it.
        /// </summary>
        private GaldaLor.Filer.Cluster.Iscsi.IscsiCdbStatsInfo IscsiCdbStatsField;
        private GaldaLor.Filer.Cluster.Iscsi.IscsiErrorStatsInfo IscsiErrorStatsField;
        private GaldaLor.Filer.Cluster.Iscsi.IscsiReceivedStatsInfo IscsiReceivedStatsField;
        private GaldaLor.Filer.Cluster.Iscsi.IscsiTransmittedStatsInfo IscsiTransmittedStatsField;
        private string VserverField;
        [System.Xml.Serialization.XmlElementAttribute("iscsi-cdb-stats")]
        public GaldaLor.Filer.Cluster.Iscsi.IscsiCdbStatsInfo IscsiCdbStats {
            get {
                return this.IscsiCdbStatsField;
            }
            set {
                this.IscsiCdbStatsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("iscsi-error-stats")]
        public GaldaLor.Filer.Cluster.Iscsi.IscsiErrorStatsInfo IscsiErrorStats {
            get {
                return this.IscsiErrorStatsField;
            }
            set {
                this.IscsiErrorStatsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("iscsi-received-stats")]
        public GaldaLor.Filer.Cluster.Iscsi.IscsiReceivedStatsInfo IscsiReceivedStats {
            get {
                return this.IscsiReceivedStatsField;
            }
            set {
                this.IscsiReceivedStatsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("iscsi-transmitted-stats")]
        public GaldaLor.Filer.Cluster.Iscsi.IscsiTransmittedStatsInfo IscsiTransmittedStats {
            get {
                return this.IscsiTransmittedStatsField;
            }
            set {
                this.IscsiTransmittedStatsField = value;
            }
        }
        
        /// <summary>
        /// Stored beside the four blocks with no check linking them. A null value drops the vserver
        /// element from the output.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
