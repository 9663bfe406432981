/*
 * Holds the per-adapter statistics returned by fcp-adapter-stats-list-info.
 */
namespace GaldaLor.Filer.Fcp
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    [XmlRoot("results")]
    public class FcpAdapterStatsListInfoResult : ApiResult
    {
        #region Fields

        #region FcpAdapterStats

        /// <summary>
        /// Holds one fcp-adapter-stats-info entry per adapter inside the fcp-adapter-stats wrapper;
        /// the array stays null if the wrapper is missing, and the order of the two attributes on
        /// the property does not matter.
        /// </summary>
        private FcpAdapterStatsInfo[] FcpAdapterStatsField;

        /// <summary>
        /// <para>List of FCP Adapters with stats.</para>
        /// </summary>
        [XmlArrayItem("fcp-adapter-stats-info")]
        [XmlArray("fcp-adapter-stats")]
        public FcpAdapterStatsInfo[] FcpAdapterStats
        {
            get
            {
                return this.FcpAdapterStatsField;
            }
            set
            {
                this.FcpAdapterStatsField = value;
            }
        }

        #endregion

        #endregion
    }
}
