namespace GaldaLor.Filer.Vserver.Snapshot
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Lists configuration parameters for automatic deletion of a snapshot.
    /// </summary>
    [XmlRoot("snapshot-autodelete-list-info")]
    public partial class SnapshotAutodeleteListInfo : NaApi<SnapshotAutodeleteListInfoResult>
    {
        
        /// <summary>
        /// <para>
        /// Volume in which to list automatic snapshot deletion settings.
        /// </para>
        /// </summary>
        [XmlElement("volume")]
        public string Volume
        {
            // Volume whose autodelete settings are listed. A null value omits the element.
            get { return VolumeField; }
            set { VolumeField = value; }
        }
        protected string VolumeField;
    }
}
