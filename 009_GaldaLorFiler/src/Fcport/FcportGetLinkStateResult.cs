/*
 * Carries the adapter name and its link state entries for fcport-get-link-state.
 */
namespace GaldaLor.Filer.Fcport
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    [XmlRoot("results")]
    public class FcportGetLinkStateResult : ApiResult
    {
        #region Fields

        #region AdapterLinkState

        /// <summary>
        /// A wrapped array of link-state-info entries under adapter-link-state; it is null when
        /// that element is missing and empty when the wrapper has no items.
        /// </summary>
        private LinkStateInfo[] AdapterLinkStateField;

        /// <summary>
        /// <para>FCport link state. Absent when output</para>
        /// </summary>
        [XmlArrayItem("link-state-info")]
        [XmlArray("adapter-link-state")]
        public LinkStateInfo[] AdapterLinkState
        {
            get
            {
                return this.AdapterLinkStateField;
            }
            set
            {
                this.AdapterLinkStateField = value;
            }
        }

        #endregion

        #region AdapterName

        /// <summary>
        /// The adapter the reply reports on, kept separate from the request's AdapterName.
        /// </summary>
        private string AdapterNameField;

        /// <summary>
        /// <para>smix. FCport adapter name among available FCport
        /// adapters. Absent when output</para>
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
    }
}
