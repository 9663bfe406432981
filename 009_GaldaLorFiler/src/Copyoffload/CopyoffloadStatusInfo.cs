/*
 * Describes one copy-offload operation as reported back: its copy-id, source and destination
 * paths, length, bytes copied, a state string and an optional integer error. Only the error
 * carries a Specified flag. The other members are plain strings or nullable decimals that stay
 * null when their element is missing.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Copyoffload
{
    [XmlRoot("copyoffload-status-info")]
    public partial class CopyoffloadStatusInfo : NaSerializable
    {
        private Nullable<decimal> BytesCopiedField;
        private string CopyIdField;
        private Nullable<int> CopyoffloadErrorField;
        /// <summary>
        /// The CopyoffloadError setter sets this to true, and so does the serializer when a
        /// copyoffload-error element is read. While it is false, the error element is omitted when
        /// the object is serialized.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CopyoffloadErrorSpecified;
        private string CopyoffloadStateField;
        private string DestinationPathField;
        private Nullable<decimal> LengthField;
        private string SourcePathField;
        /// <summary>
        /// BytesCopied and Length use the same decimal type, so they can be compared directly
        /// without conversion.
        /// </summary>
        [XmlElement("bytes-copied")]
        public Nullable<decimal> BytesCopied
        {
            get { return this.BytesCopiedField; }
            set { this.BytesCopiedField = value; }
        }

        [XmlElement("copy-id")]
        public string CopyId
        {
            get { return this.CopyIdField; }
            set { this.CopyIdField = value; }
        }

        [XmlElement("copyoffload-error")]
        public Nullable<int> CopyoffloadError
        {
            get { return this.CopyoffloadErrorField; }
            set { this.CopyoffloadErrorField = value; CopyoffloadErrorSpecified = true;}
        }

        [XmlElement("copyoffload-state")]
        public string CopyoffloadState
        {
            get { return this.CopyoffloadStateField; }
            set { this.CopyoffloadStateField = value; }
        }

        [XmlElement("destination-path")]
        public string DestinationPath
        {
            get { return this.DestinationPathField; }
            set { this.DestinationPathField = value; }
        }

        [XmlElement("length")]
        public Nullable<decimal> Length
        {
            get { return this.LengthField; }
            set { this.LengthField = value; }
        }

        [XmlElement("source-path")]
        public string SourcePath
        {
            get { return this.SourcePathField; }
            set { this.SourcePathField = value; }
        }
    }
}
