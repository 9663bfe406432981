/*
 * Result of an aggr-list-info request, read from a results element whose aggregates wrapper holds
 * one aggr-info entry per aggregate.
 */
namespace GaldaLor.Filer.Aggr
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    [XmlRoot("results")]
    public class AggrListInfoResult : ApiResult
    {
        #region Fields

        #region Aggregates

        /// <summary>
        /// Stays null when the reply has no aggregates element, and an empty wrapper yields a
        /// zero-length array.
        /// </summary>
        private AggrInfo[] AggregatesField;

        /// <summary>
        /// <para>Information on the aggregates.</para>
        /// </summary>
        [XmlArray("aggregates")]
        [XmlArrayItem("aggr-info")]
        public AggrInfo[] Aggregates
        {
            get
            {
                return this.AggregatesField;
            }
            set
            {
                this.AggregatesField = value;
            }
        }

        #endregion

        #endregion
    }
}
