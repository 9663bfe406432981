using System.Xml.Serialization;

namespace GaldaLor.Filer.Snaplock
{
    /// <summary>
    /// <para>Performs a privileged delete of a SnapLock file.
    /// </para>
    /// </summary>
    [XmlRoot("snaplock-privileged-delete-file")]
    public partial class SnaplockPrivilegedDeleteFile : NaApi<SnaplockPrivilegedDeleteFileResult>
    {
        private bool? DoItField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DoItSpecified;
        /// <summary>
        /// Deletes the file if set to true.
        /// </summary>
        [XmlElement("do-it")]
        public bool? DoIt
        {
            // The element is sent only once DoIt has been assigned. Assigning false still sends
            // it, as an explicit false.
            get { return DoItField; }
            set
            {
                DoItField = value;
                // This mark is never cleared after assignment, so reusing the request object keeps
                // sending the flag.
                DoItSpecified = true;
            }
        }

        /// <summary>
        /// Path of the file to delete
        /// </summary>
        [XmlElement("path")]
        public string Path { get; set; }
    }

    [XmlRoot("results")]
    public class SnaplockPrivilegedDeleteFileResult : ApiResult
    {}
}
