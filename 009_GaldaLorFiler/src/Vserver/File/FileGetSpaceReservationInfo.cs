using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.File
{
    /// <summary>
    /// <b>file-get-space-reservation-info</b> is an API to return attributes of space reservation
    /// info of a given file.
    /// </summary>
    [XmlRoot("file-get-space-reservation-info")]
    public partial class FileGetSpaceReservationInfo : NaApi<FileGetSpaceReservationInfoResult>
    {
        private string PathField;
        /// <summary>
        /// File path.
        /// </summary>
        [XmlElement("path")]
        public string Path
        {
            // Path of a single file; the reply describes only that file's reservation settings.
            get { return PathField; }
            set { PathField = value; }
        }
    }
}
