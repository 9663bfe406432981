using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
    /// <summary>
    /// <para>The &quot;snapmirror-release&quot; API removes all reference to a
    /// particular SnapMirror relationship from the source endpoint.</para>
    ///</summary>
    
    [XmlRoot("snapmirror-release")]
    public partial class SnapmirrorRelease : NaApi<GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorReleaseResult>
    {
        private string DestinationLocationField;
        private string DestinationVolumeField;
        private string DestinationVserverField;
        private string RelationshipIdField;
        private bool? RelationshipInfoOnlyField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RelationshipInfoOnlySpecified;
        private string SourceLocationField;
        private string SourceVolumeField;
        private string SourceVserverField;
        /// <summary>
        /// <para>The &quot;destination-location&quot; provides the destination endpoint.</para>
        ///</summary>
        [XmlElement("destination-location")]
        public string DestinationLocation
        {
            // The destination is given either as this location string or as the destination-volume
            // and destination-vserver pair. This class enforces no choice between them.
            get { return DestinationLocationField; }
            set { DestinationLocationField = value; }
        }
    
        /// <summary>
        /// <para>The &quot;destination-volume&quot; specifies the volume at the
        /// destination end of the relationship.</para>
        ///</summary>
        [XmlElement("destination-volume")]
        public string DestinationVolume
        {
            get { return DestinationVolumeField; }
            set { DestinationVolumeField = value; }
        }
    
        /// <summary>
        /// <para>The &quot;destination-vserver&quot; specifies the Vserver at the
        /// destination end of the relationship.</para>
        ///</summary>
        [XmlElement("destination-vserver")]
        public string DestinationVserver
        {
            // Read together with DestinationVolume: the pair identifies the destination end when
            // DestinationLocation is not used.
            get { return DestinationVserverField; }
            set { DestinationVserverField = value; }
        }
    
        /// <summary>
        /// <para>The &quot;relationship-id&quot; specifies the relationship
        /// identifier whose endpoint needs to be quiesced
        /// or modified.</para>
        ///</summary>
        [XmlElement("relationship-id")]
        public string RelationshipId
        {
            // Kept as opaque text; pass it exactly as the system reported it.
            get { return RelationshipIdField; }
            set { RelationshipIdField = value; }
        }
    
        /// <summary>
        /// <para>If set to false only releases the relationship. If set,
        /// will only return information about the relationship
        /// and not release it.</para>
        ///</summary>
        [XmlElement("relationship-info-only")]
        public bool? RelationshipInfoOnly
        {
            // When true, the call only reports and does not release, and the report arrives in
            // SnapmirrorReleaseResult.ResultOperationId.
            get { return RelationshipInfoOnlyField; }
            // Assignment sets RelationshipInfoOnlySpecified, so relationship-info-only is then
            // written with whatever value was given.
            set { RelationshipInfoOnlyField = value; RelationshipInfoOnlySpecified = true;  }
        }

        /// <summary>
        /// <para>Used to determine which endpoint of the SnapMirror
        /// relationship to release.</para>
        ///</summary>
        [XmlElement("source-location")]
        public string SourceLocation
        {
            // Source counterpart of DestinationLocation; the alternative is SourceVolume together
            // with SourceVserver.
            get { return SourceLocationField; }
            set { SourceLocationField = value; }
        }
    
        /// <summary>
        /// <para>The source volume in the SnapMirror relationship.</para>
        ///</summary>
        [XmlElement("source-volume")]
        public string SourceVolume
        {
            get { return SourceVolumeField; }
            set { SourceVolumeField = value; }
        }
    
        /// <summary>
        /// <para>The source Vserver in the SnapMirror relationship.</para>
        ///</summary>
        [XmlElement("source-vserver")]
        public string SourceVserver
        {
            get { return SourceVserverField; }
            set { SourceVserverField = value; }
        }

    }
    
    /// <summary>
    /// ZAPI response .. </summary>
    [XmlRoot("results")]
    public partial class SnapmirrorReleaseResult : ApiResult
    {
        private string ResultOperationIdField;
        /// <summary>
        /// <para>If the &quot;relationship-info-only&quot; option is activated,
        /// this is the base64-encoded string denoting SnapMirror
        /// information for this relationship.</para>
        ///</summary>
        [XmlElement("result-operation-id")]
        public string ResultOperationId
        {
            // Base64 text per the summary. Decode it, for example with Convert.FromBase64String,
            // before reading it; expect it when relationship-info-only was true.
            get { return ResultOperationIdField; }
            set { ResultOperationIdField = value; }
        }
    }
}
