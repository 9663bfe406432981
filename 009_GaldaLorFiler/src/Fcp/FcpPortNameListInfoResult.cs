/*
 * Lists the FCP port names returned by fcp-port-name-list-info, with one fcp-port-name-info entry
 * per port.
 */
namespace GaldaLor.Filer.Fcp
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    [XmlRoot("results")]
    public class FcpPortNameListInfoResult : ApiResult
    {
        #region Fields

        #region FcpPortNames

        /// <summary>
        /// Null if fcp-port-names is absent; which fields each entry carries follows the request's
        /// Verbose setting.
        /// </summary>
        private FcpPortNameInfo[] FcpPortNamesField;

        /// <summary>
        /// <para>FCP port names</para>
        /// </summary>
        [XmlArrayItem("fcp-port-name-info")]
        [XmlArray("fcp-port-names")]
        public FcpPortNameInfo[] FcpPortNames
        {
            get
            {
                return this.FcpPortNamesField;
            }
            set
            {
                this.FcpPortNamesField = value;
            }
        }

        #endregion

        #endregion
    }
}
