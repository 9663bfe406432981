/*
 * Sends a promote request as XML under a snapmirror-promote root, naming the source and
 * destination by cluster, location, volume and vserver strings. The reply class adds nothing to
 * ApiResult, so only the base members are read from results.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	[XmlRootAttribute("snapmirror-promote")]
    public partial class SnapmirrorPromote : NaApi<SnapmirrorPromoteResult>
    {
        /// <summary>
        /// All eight fields are strings with no Specified flags. The serializer leaves out each one
        /// that is null, so a request with only DestinationLocation set carries just that element.
        /// </summary>
        private string DestinationClusterField;
        private string DestinationLocationField;
        private string DestinationVolumeField;
        private string DestinationVserverField;
        private string SourceClusterField;
        private string SourceLocationField;
        private string SourceVolumeField;
        private string SourceVserverField;
        /// <summary>
        /// Unlike SnapmirrorGetDestination, this request also carries source-cluster and
        /// destination-cluster elements.
        /// </summary>
        [XmlElementAttribute("destination-cluster")]
        public string DestinationCluster
        {
            get { return this.DestinationClusterField; }
            set { this.DestinationClusterField = value; }
        }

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

        [XmlElementAttribute("source-cluster")]
        public string SourceCluster
        {
            get { return this.SourceClusterField; }
            set { this.SourceClusterField = value; }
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

    /// <summary>
    /// The body is empty, so reading a reply fills only what ApiResult declares, and the serializer
    /// skips any other child of results.
    /// </summary>
    [XmlRootAttribute("results")]
    public class SnapmirrorPromoteResult : ApiResult
    {
    }
}
