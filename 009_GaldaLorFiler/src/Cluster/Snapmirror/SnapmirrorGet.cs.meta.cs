/*
 * Request for snapmirror-get, paired through NaApi with SnapmirrorGetResult. Eight strings
 * identify the source and destination sides: a cluster, vserver, volume and location for each.
 * DesiredAttributes carries a SnapmirrorInfo under <desired-attributes>, the same type the result
 * returns under <attributes>. Each property only stores its value; nothing here checks that a
 * location agrees with its volume and vserver, or that either side is filled in.
 */
namespace GaldaLor.Filer.Cluster.Snapmirror {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("snapmirror-get")]
    public partial class SnapmirrorGet : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorGetResult> {
        /// <summary>
        /// Null by default, in which case no &lt;desired-attributes&gt; element is sent.
        /// </summary>
        private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInfo DesiredAttributesField;
        private string DestinationClusterField;
        /// <summary>
        /// Location is a separate string from the volume and vserver fields; setting it does not
        /// fill or clear them.
        /// </summary>
        private string DestinationLocationField;
        private string DestinationVolumeField;
        private string DestinationVserverField;
        /// <summary>
        /// The source fields mirror the destination fields above, with one property per element.
        /// </summary>
        private string SourceClusterField;
        private string SourceLocationField;
        private string SourceVolumeField;
        private string SourceVserverField;
        /// <summary>
        /// Parameterless constructor that XmlSerializer requires.
        /// </summary>
        public SnapmirrorGet() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInfo DesiredAttributes {
            get {
                return DesiredAttributesField;
            }
            set {
                DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Null strings are left out of the request, so only the fields a caller sets are sent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("destination-cluster")]
        public string DestinationCluster {
            get {
                return DestinationClusterField;
            }
            set {
                DestinationClusterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("destination-location")]
        public string DestinationLocation {
            get {
                return DestinationLocationField;
            }
            set {
                DestinationLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("destination-volume")]
        public string DestinationVolume {
            get {
                return DestinationVolumeField;
            }
            set {
                DestinationVolumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("destination-vserver")]
        public string DestinationVserver {
            get {
                return DestinationVserverField;
            }
            set {
                DestinationVserverField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("source-cluster")]
        public string SourceCluster {
            get {
                return SourceClusterField;
            }
            set {
                SourceClusterField = value;
            }
        }
        
        /// <summary>
        /// Like DestinationLocation, this is independent of SourceVolume and SourceVserver.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("source-location")]
        public string SourceLocation {
            get {
                return SourceLocationField;
            }
            set {
                SourceLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("source-volume")]
        public string SourceVolume {
            get {
                return SourceVolumeField;
            }
            set {
                SourceVolumeField = value;
            }
        }
        
        /// <summary>
        /// The last of the eight identifying strings, written as &lt;source-vserver&gt;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("source-vserver")]
        public string SourceVserver {
            get {
                return SourceVserverField;
            }
            set {
                SourceVserverField = value;
            }
        }
    }
}
