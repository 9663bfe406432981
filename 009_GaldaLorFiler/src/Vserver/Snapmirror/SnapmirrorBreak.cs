/*
 * Request model for snapmirror-break, written by XmlSerializer under the snapmirror-break root and
 * answered by SnapmirrorBreakResult. Every member is a plain string with no Specified flag, so
 * presence on the wire follows nullness alone: a null string is left out, while an empty string
 * still yields an empty element. Source and destination each have a location string and a vserver
 * and volume pair, and the class does not check that either form is filled in or that the two
 * forms agree.
 */
namespace GaldaLor.Filer.Vserver.Snapmirror
{
	using global::System;
	using global::System.IO;
	using global::System.Xml.Serialization;
	using global::System.Xml;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
    
    
    /// <summary>
    ///[ZAPI] snapmirror-break API
    /// </summary>
    [XmlRoot("snapmirror-break")]
    public partial class SnapmirrorBreak : NaApi<SnapmirrorBreakResult>
    {
        /// <summary>
        /// Destination side; it sits beside the vserver and volume strings below with nothing tying
        /// them together.
        /// </summary>
        private string DestinationLocationField;
        private string DestinationVolumeField;
        private string DestinationVserverField;
        /// <summary>
        /// This is a plain string, not a flag or a snapshot object, and null omits
        /// restore-destination-to-snapshot.
        /// </summary>
        private string RestoreDestinationToSnapshotField;
        /// <summary>
        /// Source side, with the same three strings as the destination fields above.
        /// </summary>
        private string SourceLocationField;
        private string SourceVolumeField;
        private string SourceVserverField;

        /// <summary>
        ///Attribute: destination-location
        /// </summary>
        [XmlElement("destination-location")]
        public string DestinationLocation
        {
            get { return this.DestinationLocationField; }
            set { this.DestinationLocationField = value; }
        }


        /// <summary>
        ///Attribute: destination-volume
        /// </summary>
        [XmlElement("destination-volume")]
        public string DestinationVolume
        {
            get { return this.DestinationVolumeField; }
            set { this.DestinationVolumeField = value; }
        }


        /// <summary>
        ///Attribute: destination-vserver
        /// </summary>
        [XmlElement("destination-vserver")]
        public string DestinationVserver
        {
            get { return this.DestinationVserverField; }
            set { this.DestinationVserverField = value; }
        }


        /// <summary>
        ///Attribute: restore-destination-to-snapshot
        /// </summary>
        [XmlElement("restore-destination-to-snapshot")]
        public string RestoreDestinationToSnapshot
        {
            get { return this.RestoreDestinationToSnapshotField; }
            set { this.RestoreDestinationToSnapshotField = value; }
        }


        /// <summary>
        ///Attribute: source-location
        /// </summary>
        [XmlElement("source-location")]
        public string SourceLocation
        {
            get { return this.SourceLocationField; }
            set { this.SourceLocationField = value; }
        }


        /// <summary>
        ///Attribute: source-volume
        /// </summary>
        [XmlElement("source-volume")]
        public string SourceVolume
        {
            get { return this.SourceVolumeField; }
            set { this.SourceVolumeField = value; }
        }


        /// <summary>
        ///Attribute: source-vserver
        /// </summary>
        [XmlElement("source-vserver")]
        public string SourceVserver
        {
            get { return this.SourceVserverField; }
            set { this.SourceVserverField = value; }
        }


	}
}
