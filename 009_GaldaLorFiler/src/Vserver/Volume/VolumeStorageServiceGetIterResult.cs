/*
 * One page of storage services, with the tag to continue and a count of this page's entries.
 */
namespace GaldaLor.Filer.Vserver.Volume
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    [XmlRoot("results")]
    public class VolumeStorageServiceGetIterResult : ApiResult
    {
        #region Fields

        #region AttributesList

        /// <summary>
        /// Null when attributes-list is missing from the reply, so check it apart from NumRecords,
        /// which comes from a separate element.
        /// </summary>
        private StorageServiceInfo[] AttributesListField;

        /// <summary>
        /// <para>Attributes of all storage services located in the
        /// node.</para>
        /// </summary>
        [XmlArrayItem("storage-service-info")]
        [XmlArray("attributes-list")]
        public StorageServiceInfo[] AttributesList
        {
            get
            {
                return this.AttributesListField;
            }
            set
            {
                this.AttributesListField = value;
            }
        }

        #endregion

        #region NextTag

        /// <summary>
        /// Copy this into the next request's Tag to fetch the following page; null means the reply
        /// carried no next-tag.
        /// </summary>
        private string NextTagField;

        /// <summary>
        /// <para>Tag to use to retrieve next
        /// volume-storage-service-get-iter/next
        /// call</para>
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            get
            {
                return this.NextTagField;
            }
            set
            {
                this.NextTagField = value;
            }
        }

        #endregion

        #region NumRecords

        /// <summary>
        /// Counts the entries on this page; for example, 20 for a filled page capped by a
        /// MaxRecords of 20. It is not a total over all pages.
        /// </summary>
        private long? NumRecordsField;

        /// <summary>
        /// <para>Number of storage-service-info in the result</para>
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords
        {
            get
            {
                return this.NumRecordsField;
            }
            set
            {
                this.NumRecordsField = value;
            }
        }

        #endregion

        #endregion
    }
}
