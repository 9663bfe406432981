/*
 * One page of a CIFS share iteration: the cifs-share-info entries plus the count of records this
 * call returned.
 */
namespace GaldaLor.Filer.Cifs
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    [XmlRoot("results")]
    public class CifsShareListIterNextResult : ApiResult
    {
        #region Fields

        #region CifsShares

        /// <summary>
        /// Null when the cifs-shares element is missing, so check it before reading even if Records
        /// has a value.
        /// </summary>
        private CifsShareInfo[] CifsSharesField;

        /// <summary>
        /// <para>cifs-share-info members list</para>
        /// </summary>
        [XmlArrayItem("cifs-share-info")]
        [XmlArray("cifs-shares")]
        public CifsShareInfo[] CifsShares
        {
            get
            {
                return this.CifsSharesField;
            }
            set
            {
                this.CifsSharesField = value;
            }
        }

        #endregion

        #region Records

        /// <summary>
        /// Counts only this call's records; for example, a page of 20 shares gives 20 here, not the
        /// total across the iteration.
        /// </summary>
        private long? RecordsField;

        /// <summary>
        /// <para>Total number of records returned for this call</para>
        /// </summary>
        [XmlElement("records")]
        public long? Records
        {
            get
            {
                return this.RecordsField;
            }
            set
            {
                this.RecordsField = value;
            }
        }

        #endregion

        #endregion
    }
}
