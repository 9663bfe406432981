/*
 * Request model for snapshot-multidelete, serialized under that root and answered by
 * SnapshotMultideleteResult: one snapshot name and a list of volume names.
 */
namespace GaldaLor.Filer.Vserver.Snapshot
{
	using global::System;
	using global::System.IO;
	using global::System.Xml.Serialization;
	using global::System.Xml;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
    
    
    /// <summary>
    ///[ZAPI] snapshot-multidelete API
    /// </summary>
    [XmlRoot("snapshot-multidelete")]
    public partial class SnapshotMultidelete : NaApi<SnapshotMultideleteResult>
    {
        private string SnapshotField;
        /// <summary>
        /// Written as a volume-names wrapper with one volume-name child per entry. Null omits the
        /// wrapper, and an empty array writes it with no children. Duplicate names are sent as
        /// given.
        /// </summary>
        private string[] VolumeNamesField;

        /// <summary>
        ///Attribute: snapshot
        /// </summary>
        [XmlElement("snapshot")]
        public string Snapshot
        {
            get { return this.SnapshotField; }
            set { this.SnapshotField = value; }
        }


        /// <summary>
        ///Attribute: volume-names
        /// </summary>
        [XmlArray("volume-names")]
        [XmlArrayItem("volume-name")]
        public string[] VolumeNames
        {
            get { return this.VolumeNamesField; }
            set { this.VolumeNamesField = value; }
        }


	}


}
