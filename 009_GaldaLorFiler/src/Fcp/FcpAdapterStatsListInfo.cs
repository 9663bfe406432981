/*
 * Asks for statistics of FCP adapters and reads them back as FcpAdapterStatsListInfoResult.
 */
namespace GaldaLor.Filer.Fcp
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    [XmlRoot("fcp-adapter-stats-list-info")]
    public class FcpAdapterStatsListInfo : NaApi<FcpAdapterStatsListInfoResult>
    {
        #region Fields

        #region FcpAdapter

        /// <summary>
        /// Names the adapter to gather stats from; as a null string it is left out of the request
        /// XML.
        /// </summary>
        private string FcpAdapterField;

        /// <summary>
        /// <para>FCP Adapter name from which to gather stats.</para>
        /// </summary>
        [XmlElement("fcp-adapter")]
        public string FcpAdapter
        {
            get
            {
                return this.FcpAdapterField;
            }
            set
            {
                this.FcpAdapterField = value;
            }
        }

        #endregion

        #endregion

        #region API methods


        #endregion
    }
}
