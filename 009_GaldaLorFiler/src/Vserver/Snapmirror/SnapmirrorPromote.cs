using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Snapmirror
{
    [XmlRoot("snapmirror-promote")]
    public partial class SnapmirrorPromote : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorPromoteResult>
    {
        private string DestinationClusterField;
        private string DestinationLocationField;
        private string DestinationVolumeField;
        private string DestinationVserverField;
        private string SourceClusterField;
        private string SourceLocationField;
        private string SourceVolumeField;
        private string SourceVserverField;
        /// <summary>
        /// <para>Name of the destination cluster.</para>
        /// </summary>
        
        [XmlElement("destination-cluster")]
        public string DestinationCluster
        {
            // The relationship is exposed both as location strings and as separate cluster,
            // Vserver and volume fields. Any field left null is omitted, so set only the ones the
            // call needs.
            get { return this.DestinationClusterField; }
            set { this.DestinationClusterField = value; }
        }
        
        /// <summary>
        /// <para>Destination location for a SnapMirror relationship.</para>
        /// </summary>
        
        [XmlElement("destination-location")]
        public string DestinationLocation
        {
            // This is the destination end as a single location string. It is an alternative to the
            // separate destination fields below.
            get { return this.DestinationLocationField; }
            set { this.DestinationLocationField = value; }
        }
        
        /// <summary>
        /// <para>The name of the destination volume.</para>
        /// </summary>
        
        [XmlElement("destination-volume")]
        public string DestinationVolume
        {
            get { return this.DestinationVolumeField; }
            set { this.DestinationVolumeField = value; }
        }
        
        /// <summary>
        /// <para>The name of the destination Vserver.</para>
        /// </summary>
        
        [XmlElement("destination-vserver")]
        public string DestinationVserver
        {
            get { return this.DestinationVserverField; }
            set { this.DestinationVserverField = value; }
        }
        
        /// <summary>
        /// <para>Name of the source cluster.</para>
        /// </summary>
        
        [XmlElement("source-cluster")]
        public string SourceCluster
        {
            get { return this.SourceClusterField; }
            set { this.SourceClusterField = value; }
        }
        
        /// <summary>
        /// <para>Source location for a SnapMirror relationship.</para>
        /// </summary>
        
        [XmlElement("source-location")]
        public string SourceLocation
        {
            // This mirrors DestinationLocation for the source end. The source-cluster,
            // source-vserver and source-volume fields split the same information.
            get { return this.SourceLocationField; }
            set { this.SourceLocationField = value; }
        }
        
        /// <summary>
        /// <para>The name of the source volume.</para>
        /// </summary>
        
        [XmlElement("source-volume")]
        public string SourceVolume
        {
            get { return this.SourceVolumeField; }
            set { this.SourceVolumeField = value; }
        }
        
        /// <summary>
        /// <para>The name of the source Vserver.</para>
        /// </summary>
        
        [XmlElement("source-vserver")]
        public string SourceVserver
        {
            get { return this.SourceVserverField; }
            set { this.SourceVserverField = value; }
        }
    }
    [XmlRoot("results")]
    public partial class SnapmirrorPromoteResult : GaldaLor.ApiResult
    {
    }
}
