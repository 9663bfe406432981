using System.Xml.Serialization;
using System.Xml;

using GaldaLor;

namespace GaldaLor.Filer.Vserver.Snapmirror {
    /// <summary>
    /// Return information about the specified SnapMirror destination.
    /// </summary>
    [XmlRootAttribute("snapmirror-get-destination")]
    public partial class SnapmirrorGetDestination : NaApi<SnapmirrorGetDestinationResult> {
        // Attributes that are to be returned in the result
        private SnapmirrorDestinationInfo DesiredAttributesField;
        /// <summary>
        /// Only the members set on this template are requested. Null omits desired-attributes.
        /// </summary>
        [XmlElementAttribute("desired-attributes")]
        public SnapmirrorDestinationInfo DesiredAttributes {
            get {
                return DesiredAttributesField;
            }
            set {
                DesiredAttributesField = value;
            }
        }

        // Destination cluster:vserver:volume combination of any of the
        // SnapMirror destinations. Mandatory if vserver and volume are not
        // specified.
private string DestinationLocationField;
        /// <summary>
        /// Give either a cluster:vserver:volume location here or the separate vserver and volume
        /// fields. One of the two forms is needed.
        /// </summary>
        [XmlElement("destination-location")]
        public string DestinationLocation {
            get {
                return DestinationLocationField;
            }
            set {
                DestinationLocationField = value;
            }
        }

        // Destination volume for the specified SnapMirror.
// This field is specified with minLength=1 and maxLength=255
        private string DestinationVolumeField;
        /// <summary>
        /// Length must be 1 to 255. An empty string breaks the minimum, so leave the field null to
        /// omit it.
        /// </summary>
        [XmlElement("destination-volume")]
        public string DestinationVolume {
            get {
                return DestinationVolumeField;
            }
            set {
                DestinationVolumeField = value;
            }
        }

        // Destination vserver for the specified SnapMirror operation.
// This field is specified with minLength=1 and maxLength=255
        private string DestinationVserverField;
        /// <summary>
        /// Same 1 to 255 rule. It pairs with DestinationVolume as the alternative to
        /// DestinationLocation.
        /// </summary>
        [XmlElement("destination-vserver")]
        public string DestinationVserver {
            get {
                return DestinationVserverField;
            }
            set {
                DestinationVserverField = value;
            }
        }

        // Source cluster:vserver:volume combination of any of the
        // SnapMirror sources. Mandatory if vserver and volume are not
        // specified.
private string SourceLocationField;
        /// <summary>
        /// Same either-or rule as the destination: this location, or SourceVserver with
        /// SourceVolume.
        /// </summary>
        [XmlElement("source-location")]
        public string SourceLocation {
            get {
                return SourceLocationField;
            }
            set {
                SourceLocationField = value;
            }
        }

        // Source volume for the specified SnapMirror operation.
// This field is specified with minLength=1 and maxLength=255
        private string SourceVolumeField;
        /// <summary>
        /// Length 1 to 255. Use null, not "", when unused.
        /// </summary>
        [XmlElement("source-volume")]
        public string SourceVolume {
            get {
                return SourceVolumeField;
            }
            set {
                SourceVolumeField = value;
            }
        }

        // Source vserver for the specified SnapMirror operation.
// This field is specified with minLength=1 and maxLength=255
        private string SourceVserverField;
        [XmlElement("source-vserver")]
        public string SourceVserver {
            get {
                return SourceVserverField;
            }
            set {
                SourceVserverField = value;
            }
        }
    }

    [XmlRootAttribute("results")]
    public partial class SnapmirrorGetDestinationResult : ApiResult {
        // Attributes of a snapmirror destination that met the query.
        private SnapmirrorDestinationInfo AttributesField;
        /// <summary>
        /// A single object, not a list. Null if the reply carried no attributes element.
        /// </summary>
        [XmlElement("attributes")]
        public SnapmirrorDestinationInfo Attributes {
            get {
                return AttributesField;
            }
            set {
                AttributesField = value;
            }
        }
    }
}
