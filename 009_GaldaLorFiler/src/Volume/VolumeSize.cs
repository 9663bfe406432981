using System.Xml.Serialization;
namespace GaldaLor.Filer.Volume
{
    /// <summary>
    /// Sets the total size of a FlexVol volume. You can increase the size of a volume regardless of the size of the containing aggregate. 
    /// You can also decrease the size of a volume as long as the size of the new volume is large enough for the data currently in the volume. 
    /// This API is supported on infinite volume as well.
    /// </summary>
    [XmlRoot("volume-size")]
    public partial class VolumeSize : NaApi<VolumeSizeResult>
    {
        private string NewSizeField;
        private string VolumeField;
        /// <summary>
        /// New total size of the FlexVol volume or infinite volume.
        /// </summary>
        [XmlElement("new-size")]
        public string NewSize
        {
            // Kept as text and sent unchanged; no size format is parsed or checked here.
            get { return this.NewSizeField;}
            set { this.NewSizeField = value;}
        }
        
        /// <summary>
        /// Name of the FlexVol volume or infinite volume.
        /// </summary>
        [XmlElement("volume")]
        public string Volume
        {
            get { return this.VolumeField;}
            set { this.VolumeField = value;}
        }
        
    }

    ///<summary>Results for the volume-size API</summary>
    [XmlRoot("results")]
    public partial class VolumeSizeResult : ApiResult
    {
        private bool? IsFixedSizeFlexVolumeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsFixedSizeFlexVolumeSpecified;
        private bool? IsReadonlyFlexVolumeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsReadonlyFlexVolumeSpecified;
        private bool? IsReplicaFlexVolumeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsReplicaFlexVolumeSpecified;
        private string VolumeSizeField;
        /// <summary>
        /// Specifies whether the specified FlexVol volume is a fixed size FlexVol volume.
        /// </summary>
        [XmlElement("is-fixed-size-flex-volume")]
        public bool? IsFixedSizeFlexVolume
        {
            get { return this.IsFixedSizeFlexVolumeField;}
            // Deserialization goes through this setter, so a present element also sets its
            // Specified flag, and re-serializing the result writes it back.
            set { this.IsFixedSizeFlexVolumeField = value; IsFixedSizeFlexVolumeSpecified = true;}
        }
        
        /// <summary>
        /// Specifies whether the specified FlexVol volume is a read only FlexVol volume.
        /// </summary>
        [XmlElement("is-readonly-flex-volume")]
        public bool? IsReadonlyFlexVolume
        {
            // Null means the element was absent, not false.
            get { return this.IsReadonlyFlexVolumeField;}
            set { this.IsReadonlyFlexVolumeField = value; IsReadonlyFlexVolumeSpecified = true;}
        }
        
        /// <summary>
        /// Specifies whether the specified FlexVol volume is a replica FlexVol volume.
        /// </summary>
        [XmlElement("is-replica-flex-volume")]
        public bool? IsReplicaFlexVolume
        {
            get { return this.IsReplicaFlexVolumeField;}
            set { this.IsReplicaFlexVolumeField = value; IsReplicaFlexVolumeSpecified = true;}
        }
        
        /// <summary>
        /// Specifies the new size of the volume.
        /// </summary>
        [XmlElement("volume-size")]
        public string VolumeSize
        {
            get { return this.VolumeSizeField;}
            // Inside this class the name VolumeSize means this property, not the request class;
            // write GaldaLor.Filer.Volume.VolumeSize to reach the type here.
            set { this.VolumeSizeField = value;}
        }
        
    }
}
