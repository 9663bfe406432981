/*
 * Asks for the link state of one FCport adapter and reads the reply as FcportGetLinkStateResult.
 */
namespace GaldaLor.Filer.Fcport
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    [XmlRoot("fcport-get-link-state")]
    public class FcportGetLinkState : NaApi<FcportGetLinkStateResult>
    {
        #region Fields

        #region AdapterName

        /// <summary>
        /// The summary calls this required, yet nothing here checks it; a null name is simply
        /// omitted from the request XML.
        /// </summary>
        private string AdapterNameField;

        /// <summary>
        /// <para>smix. Name of the FCport adapter. Required API input
        /// parameter</para>
        /// </summary>
        [XmlElement("adapter-name")]
        public string AdapterName
        {
            get
            {
                return this.AdapterNameField;
            }
            set
            {
                this.AdapterNameField = value;
            }
        }

        #endregion

        #endregion

        #region API methods


        #endregion
    }
}
