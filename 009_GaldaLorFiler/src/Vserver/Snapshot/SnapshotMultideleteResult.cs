/*
 * Reply model for snapshot-multidelete, read from a results root; its one member collects
 * VolumeError records.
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
    /// Results object of snapshot-multidelete API
    /// </summary>
	[XmlRoot("results")]
	public partial class SnapshotMultideleteResult : ApiResult
	{
        /// <summary>
        /// Filled from volume-errors, one item per volume-error child; null when the wrapper is
        /// missing.
        /// </summary>
        private VolumeError[] VolumeErrorsField;

        /// <summary>
        ///Attribute: volume-errors
        /// </summary>
        [XmlArray("volume-errors")]
        [XmlArrayItem("volume-error")]
        public VolumeError[] VolumeErrors
        {
            get { return this.VolumeErrorsField; }
            set { this.VolumeErrorsField = value; }
        }


	}
}
