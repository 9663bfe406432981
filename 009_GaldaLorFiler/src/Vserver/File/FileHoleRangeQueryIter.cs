/*
 * Request for the hole ranges in one file, paired with FileHoleRangeQueryIterResult. Path names
 * the file, and Offset and Length are sent as given. MaxRecords and Tag are passed through
 * unchanged. Only MaxRecords is gated by a Specified flag, so every other member is sent whenever
 * it is non-null.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.File
{
    /// <summary>
    /// This API queries a list of hole ranges for a given file.
    /// </summary>
    [XmlRoot("file-hole-range-query-iter")]
    public partial class FileHoleRangeQueryIter : NaApi<FileHoleRangeQueryIterResult>
    {
        /// <summary>
        /// Offset and Length are decimal? rather than long?, so values above long.MaxValue, up to
        /// about 7.9e28, can be carried.
        /// </summary>
        private decimal? LengthField;
        private long? MaxRecordsField;
        /// <summary>
        /// Stays false until MaxRecords is assigned, which keeps max-records out of the request.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private decimal? OffsetField;
        private string PathField;
        /// <summary>
        /// Tag is a plain string without a flag, so a null value leaves the tag element out.
        /// </summary>
        private string TagField;
        [XmlElement("length")]
        public decimal? Length
        {
            get
            {
                return this.LengthField;
            }
            set
            {
                this.LengthField = value;
            }
        }

        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get
            {
                return this.MaxRecordsField;
            }
            set
            {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }

        [XmlElement("offset")]
        public decimal? Offset
        {
            get
            {
                return this.OffsetField;
            }
            set
            {
                this.OffsetField = value;
            }
        }

        [XmlElement("path")]
        public string Path
        {
            get
            {
                return this.PathField;
            }
            set
            {
                this.PathField = value;
            }
        }

        [XmlElement("tag")]
        public string Tag
        {
            get
            {
                return this.TagField;
            }
            set
            {
                this.TagField = value;
            }
        }
    }
}
