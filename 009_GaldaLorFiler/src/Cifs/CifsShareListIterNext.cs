/*
 * Requests the next page of CIFS shares, continuing an iteration begun by
 * cifs-share-list-iter-start through the tag that call returned; the page arrives as
 * CifsShareListIterNextResult.
 */
namespace GaldaLor.Filer.Cifs
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    [XmlRoot("cifs-share-list-iter-next")]
    public class CifsShareListIterNext : NaApi<CifsShareListIterNextResult>
    {
        #region Fields

        #region Maximum

        /// <summary>
        /// Kept as a long? so a caller can leave it unset, in which case the summary gives 20 as
        /// the default.
        /// </summary>
        private long? MaximumField;

        /// <summary>
        /// <para>Maximum number of shares to return
        /// Default: 20</para>
        /// </summary>
        [XmlElement("maximum")]
        public long? Maximum
        {
            get
            {
                return this.MaximumField;
            }
            set
            {
                this.MaximumField = value;
            }
        }

        #endregion

        #region Tag

        /// <summary>
        /// Must carry the tag from the earlier start or next call so that the reply continues from
        /// where that call stopped.
        /// </summary>
        private string TagField;

        /// <summary>
        /// <para>Tag from previous cifs-share-list-iter-start and
        /// cifs-share-list-iter-next call</para>
        /// </summary>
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

        #endregion

        #endregion

        #region API methods


        #endregion
    }
}
