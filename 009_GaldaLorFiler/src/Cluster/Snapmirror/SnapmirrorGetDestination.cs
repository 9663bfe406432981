/*
 * Requests one destination record as XML under a snapmirror-get-destination root. The source and
 * destination are each described by a location string and by volume and vserver names, and the
 * answer is read as one SnapmirrorDestinationInfo from a results root. All seven request members
 * are reference types with no Specified flags, so the serializer writes only the ones that are not
 * null.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	[XmlRootAttribute("snapmirror-get-destination")]
    public partial class SnapmirrorGetDestination : NaApi<SnapmirrorGetDestinationResult>
    {
        /// <summary>
        /// DesiredAttributes uses the same SnapmirrorDestinationInfo type that the reply's
        /// Attributes holds.
        /// </summary>
        private SnapmirrorDestinationInfo DesiredAttributesField;
        private string DestinationLocationField;
        private string DestinationVolumeField;
        private string DestinationVserverField;
        private string SourceLocationField;
        private string SourceVolumeField;
        private string SourceVserverField;
        [XmlElementAttribute("desired-attributes")]
        public SnapmirrorDestinationInfo DesiredAttributes
        {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }

        /// <summary>
        /// The location, volume and vserver members are independent strings. Nothing here checks
        /// that they agree or that any is set; for example, setting only SourceVolume and
        /// DestinationVolume sends just those two elements.
        /// </summary>
        [XmlElementAttribute("destination-location")]
        public string DestinationLocation
        {
            get { return this.DestinationLocationField; }
            set { this.DestinationLocationField = value; }
        }

        [XmlElementAttribute("destination-volume")]
        public string DestinationVolume
        {
            get { return this.DestinationVolumeField; }
            set { this.DestinationVolumeField = value; }
        }

        [XmlElementAttribute("destination-vserver")]
        public string DestinationVserver
        {
            get { return this.DestinationVserverField; }
            set { this.DestinationVserverField = value; }
        }

        [XmlElementAttribute("source-location")]
        public string SourceLocation
        {
            get { return this.SourceLocationField; }
            set { this.SourceLocationField = value; }
        }

        [XmlElementAttribute("source-volume")]
        public string SourceVolume
        {
            get { return this.SourceVolumeField; }
            set { this.SourceVolumeField = value; }
        }

        [XmlElementAttribute("source-vserver")]
        public string SourceVserver
        {
            get { return this.SourceVserverField; }
            set { this.SourceVserverField = value; }
        }
    }

    [XmlRootAttribute("results")]
    public partial class SnapmirrorGetDestinationResult : ApiResult
    {
        /// <summary>
        /// Attributes stays null when the reply has no attributes element.
        /// </summary>
        private SnapmirrorDestinationInfo AttributesField;
        [XmlElementAttribute("attributes")]
        public SnapmirrorDestinationInfo Attributes
        {
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
        }
    }
}
