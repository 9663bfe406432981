/*
 * Carries the storage system's Fibre Channel node name from fcp-node-get-name.
 */
namespace GaldaLor.Filer.Fcp
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    [XmlRoot("results")]
    public class FcpNodeGetNameResult : ApiResult
    {
        #region Fields

        #region NodeName

        /// <summary>
        /// Null when the reply lacks a node-name element; otherwise it holds the raw string from
        /// the reply.
        /// </summary>
        private string NodeNameField;

        /// <summary>
        /// <para>The storage system's Fibre Channel
        /// node name.</para>
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName
        {
            get
            {
                return this.NodeNameField;
            }
            set
            {
                this.NodeNameField = value;
            }
        }

        #endregion

        #endregion
    }
}
