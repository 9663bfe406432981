namespace GaldaLor.Filer.Cf
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    [XmlRoot("cf-takeover")]
    public partial class CfTakeover : NaApi<CfTakeoverResult>
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        #region Fields

        #region Force

        private bool? ForceField;

        /// <summary>
        /// <para>If true, forces the storage system to perform an
        /// immediate takeover, even in the presence of
        /// errors that would normally cause a
        /// takeover.</para>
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
                // Force is written only after it has been assigned, through ForceSpecified. While
                // unassigned, the request carries no force element.
                this.ForceSpecified = true;
            }
        }

        #endregion

        #endregion

        #region API methods


        #endregion
    }
}
