/*
 * Request that starts a copy-offload operation from a source path to a destination path, with an
 * optional source offset, destination offset and length. It expects a CopyoffloadCopyStartResult
 * holding a copy-id. The two paths are plain strings. Each numeric field pairs a nullable decimal
 * with a Specified flag, so one that was never set is left out of the request.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Copyoffload
{
    [XmlRoot("copyoffload-copy-start")]
    public partial class CopyoffloadCopyStart : NaApi<CopyoffloadCopyStartResult>
    {
        private Nullable<decimal> DestinationOffsetField;
        /// <summary>
        /// Setting DestinationOffset, even to null, sets this flag. Setting the flag back to false
        /// by hand drops the element again without clearing the stored value.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DestinationOffsetSpecified;
        private string DestinationPathField;
        private Nullable<decimal> LengthField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LengthSpecified;
        private Nullable<decimal> SourceOffsetField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SourceOffsetSpecified;
        private string SourcePathField;
        [XmlElement("destination-offset")]
        public Nullable<decimal> DestinationOffset
        {
            get { return this.DestinationOffsetField; }
            set { this.DestinationOffsetField = value; DestinationOffsetSpecified = true;}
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
            set { this.LengthField = value; LengthSpecified = true;}
        }

        [XmlElement("source-offset")]
        public Nullable<decimal> SourceOffset
        {
            get { return this.SourceOffsetField; }
            set { this.SourceOffsetField = value; SourceOffsetSpecified = true;}
        }

        [XmlElement("source-path")]
        public string SourcePath
        {
            get { return this.SourcePathField; }
            set { this.SourcePathField = value; }
        }
    }
}
