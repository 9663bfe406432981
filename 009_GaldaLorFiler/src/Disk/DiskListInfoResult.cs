/*
 * Result of disk-list-info: a disk-details wrapper holding one disk-detail-info entry per listed
 * disk.
 */
namespace GaldaLor.Filer.Disk
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    [XmlRoot("results")]
    public class DiskListInfoResult : ApiResult
    {
        #region Fields

        #region DiskDetails

        /// <summary>
        /// Null when disk-details is absent from the reply, and an empty wrapper gives a
        /// zero-length array.
        /// </summary>
        private DiskDetailInfo[] DiskDetailsField;

        /// <summary>
        /// <para> Disk.<br></br></para>
        /// </summary>
        [XmlArray("disk-details")]
        [XmlArrayItem("disk-detail-info")]
        public DiskDetailInfo[] DiskDetails
        {
            get
            {
                return this.DiskDetailsField;
            }
            set
            {
                this.DiskDetailsField = value;
            }
        }

        #endregion

        #endregion
    }
}
