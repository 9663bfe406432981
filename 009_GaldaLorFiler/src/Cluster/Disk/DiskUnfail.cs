namespace GaldaLor.Filer.Cluster.Disk
{
    /// <summary>
    /// Set the failed status of a disk to OK.
    /// This could involve zeroing the disk's contents.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("disk-unfail")]
    public partial class DiskUnfail : GaldaLor.NaApi<DiskUnfailResult>
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MakeSpareSpecified;

        private string DiskField;

        private bool? MakeSpareField;

        /// <summary>
        /// The name of the disk.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("disk")]
        public string Disk
        {
            get
            {
                return this.DiskField;
            }
            // Unfailing may zero the disk's contents, so this name picks what may be wiped.
            set
            {
                this.DiskField = value;
            }
        }

        /// <summary>
        /// Optional. If true, then mark the disk
        /// as a spare in addition to setting it to unfailed.
        /// The default value is false.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("make-spare")]
        public bool? MakeSpare
        {
            get
            {
                return this.MakeSpareField;
            }
            set
            {
                this.MakeSpareField = value;
                // Left unassigned, no make-spare element is sent and the default of false applies.
                // Any assignment sets the flag, even a null one.
                this.MakeSpareSpecified = true;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class DiskUnfailResult : GaldaLor.ApiResult
    {
    }
}
