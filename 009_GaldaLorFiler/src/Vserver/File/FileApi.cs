using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.File
{
    /// <summary>
    /// Read a portion of the file at the specified path.
    /// </summary>
    [XmlRoot("file-read-file")]
    public partial class FileReadFile : NaApi<FileReadFileResult>
    {
        private int? LengthField;
        private decimal? OffsetField;
        private string PathField;
        private string StreamNameField;

        /// <summary>
        /// The maximum number of bytes to return.
        /// </summary>
        [XmlElement("length")]
        public int? Length
        {
            // This is a maximum, capped by int at 2,147,483,647 bytes per call. Read a larger file
            // in steps, adding each returned Length to Offset.
            get { return LengthField; }
            set { LengthField = value; }
        }

        /// <summary>
        /// The read offset in bytes.
        /// </summary>
        [XmlElement("offset")]
        public decimal? Offset
        {
            // This is decimal, so offsets past int's range still fit. For example, the second read
            // after a 65536-byte read starts at 65536.
            get { return OffsetField; }
            set { OffsetField = value; }
        }

        /// <summary>
        /// The path to the file to read from.
        /// </summary>
        [XmlElement("path")]
        public string Path
        {
            get { return PathField; }
            set { PathField = value; }
        }

        /// <summary>
        /// The stream name to read from.
        /// </summary>
        [XmlElement("stream-name")]
        public string StreamName
        {
            get { return StreamNameField; }
            set { StreamNameField = value; }
        }
    }

    /// <summary>
    /// Results for the FileReadFile.
    /// </summary>
    [XmlRoot("results")]
    public partial class FileReadFileResult : ApiResult
    {
        private string DataField;
        private int? LengthField;

        /// <summary>
        /// Returned base64-encoded data.
        /// </summary>
        [XmlElement("data")]
        public string Data
        {
            // The text is base64, so n bytes take 4 × ceil(n / 3) characters, and 10 bytes arrive
            // as 16 characters. Decode it before use.
            get { return DataField; }
            set { DataField = value; }
        }

        /// <summary>
        /// Returned length in bytes.
        /// </summary>
        [XmlElement("length")]
        public int? Length
        {
            // This counts decoded bytes, not characters of Data. It can be smaller than the
            // requested Length, which was only a maximum.
            get { return LengthField; }
            set { LengthField = value; }
        }
    }

    /// <summary>
    /// Delete an empty directory at the specified path.
    /// </summary>
    [XmlRoot("file-delete-directory")]
    public partial class FileDeleteDirectory : NaApi<FileDeleteDirectoryResult>
    {
        private string PathField;

        /// <summary>
        /// The path to the directory to delete, relative to vserver root.
        /// </summary>
        [XmlElement("path")]
        public string Path
        {
            // The path is relative to the vserver root, and the directory must be empty.
            get { return PathField; }
            set { PathField = value; }
        }
    }

    /// <summary>
    /// Results for the FileDeleteDirectory.
    /// </summary>
    [XmlRoot("results")]
    public class FileDeleteDirectoryResult : ApiResult
    {
    }

    /// <summary>
    /// Create a new directory at the specified path.
    /// </summary>
    [XmlRoot("file-create-directory")]
    public partial class FileCreateDirectory : NaApi<FileCreateDirectoryResult>
    {
        private string PathField;
        private string PermField;

        /// <summary>
        /// The path to the new directory to create, relative to vserver root.
        /// </summary>
        [XmlElement("path")]
        public string Path
        {
            get { return PathField; }
            set { PathField = value; }
        }

        /// <summary>
        /// The permissions of the directory, defaults to "777".
        /// </summary>
        [XmlElement("perm")]
        public string Perm
        {
            // This is kept as text so a value such as "0755" is sent as written. Null omits perm,
            // so the "777" default applies.
            get { return PermField; }
            set { PermField = value; }
        }
    }

    /// <summary>
    /// Results for the FileCreateDirectory.
    /// </summary>
    [XmlRoot("results")]
    public class FileCreateDirectoryResult : ApiResult
    {
    }
}
