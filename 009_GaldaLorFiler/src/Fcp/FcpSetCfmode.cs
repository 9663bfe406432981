/*
 * Request that sets the FCP cfmode, with an optional Force flag that is sent only once it has been
 * assigned.
 */
namespace GaldaLor.Filer.Fcp
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    [XmlRoot("fcp-set-cfmode")]
    public partial class FcpSetCfmode : NaApi<FcpSetCfmodeResult>
    {
        /// <summary>
        /// XmlSerializer reads this flag to decide whether the force element is written, and the
        /// Force setter raises it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        #region Fields

        #region FcpCfmode

        /// <summary>
        /// Free text; no allowed values are listed or checked here.
        /// </summary>
        private string FcpCfmodeField;

        /// <summary>
        /// <para>Queue full notification mode
        /// </para>
        /// </summary>
        [XmlElement("fcp-cfmode")]
        public string FcpCfmode
        {
            get
            {
                return this.FcpCfmodeField;
            }
            set
            {
                this.FcpCfmodeField = value;
            }
        }

        #endregion

        #region Force

        private bool? ForceField;

        /// <summary>
        /// <para>Forces setting cfmode</para>
        /// </summary>
        [XmlElement("force")]
        public bool? Force
        {
            get
            {
                return this.ForceField;
            }
            set
            {
                this.ForceField = value;
                // The flag turns true even when Force is set to null, and nothing here turns it
                // back off.
                this.ForceSpecified = true;
            }
        }

        #endregion

        #endregion

        #region API methods


        #endregion
    }
}
