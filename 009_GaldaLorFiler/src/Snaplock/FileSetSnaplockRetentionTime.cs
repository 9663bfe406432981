using System.Xml.Serialization;

namespace GaldaLor.Filer.Snaplock
{
    [XmlRoot("file-set-snaplock-retention-time")]
    public partial class FileSetSnaplockRetentionTime : NaApi<FileSetSnaplockRetentionTimeResult>
    {
        private string PathField;
        private decimal? RetentionTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RetentionTimeSpecified;
        private bool? SetInfiniteRetentionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SetInfiniteRetentionSpecified;
        /// <summary>
        /// <para>Specifies the path to the file inode/dos file.</para>
        ///
        /// </summary>
        [XmlElement("path")]
        public string Path
        {
            get
            {
                return PathField;
            }
            set
            {
                PathField = value;
            }
        }

        /// <summary>
        /// <para>Specifies the days to which the retention period of the
        /// file needs to be set to.</para>
        ///
        /// </summary>
        [XmlElement("retention-time")]
        public decimal? RetentionTime
        {
            // The value is a count of days. Being decimal, it keeps large day counts exact.
            get
            {
                return RetentionTimeField;
            }
            set
            {
                RetentionTimeField = value;
                // Any assignment, null included, sets the Specified partner, so the element is
                // written under the XmlSerializer Specified convention.
                RetentionTimeSpecified = true;
            }
        }

        /// <summary>
        /// <para>Specify this parameter to set the maximum retention time of
        /// the (WORM) file. Once this option set, the maximum retention time
        /// can never be reduced. By default, maximum retention period is time
        /// of commit.</para>
        ///
        /// </summary>
        [XmlElement("set-infinite-retention")]
        public bool? SetInfiniteRetention
        {
            // True fixes the maximum retention permanently, since it can never be reduced
            // afterwards.
            get
            {
                return SetInfiniteRetentionField;
            }
            set
            {
                SetInfiniteRetentionField = value;
                // Assigning false or null still marks the element specified, so it is sent with
                // the request.
                SetInfiniteRetentionSpecified = true;
            }
        }
    }
}
