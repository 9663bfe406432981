namespace GaldaLor.Filer.Vserver.Snapshot
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Lists configuration parameters for automatic deletion of a snapshot.
    /// </summary>
    [XmlRoot("results")]
    public partial class SnapshotAutodeleteListInfoResult : ApiResult
    {
        
        /// <summary>
        /// <para>
        /// Status of snapshot autodelete.
        /// </para>
        /// </summary>
        [XmlArrayItem("snapshot-autodelete-info")]
        [XmlArray("options")]
        public SnapshotAutodeleteInfo[] Options
        {
            // Each snapshot-autodelete-info inside options is one setting. Null when the reply has
            // no options wrapper; an empty wrapper gives an empty array.
            get { return OptionsField; }
            set { OptionsField = value; }
        }
        protected SnapshotAutodeleteInfo[] OptionsField;
    }
}
