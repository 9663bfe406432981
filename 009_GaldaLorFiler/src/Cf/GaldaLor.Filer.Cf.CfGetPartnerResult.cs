namespace GaldaLor.Filer.Cf
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Gets the storage partner of the local storage system.
    /// </summary>
    [XmlRoot("results")]
    public partial class CfGetPartnerResult : ApiResult
    {
        
        /// <summary>
        /// <para>
        /// Name of the storage partner.
        /// </para>
        /// <para>
        /// This option is not allowed with the command-line interface.
        /// </para>
        /// </summary>
        [XmlElement("partner")]
        public string Partner
        {
            // Null when the reply holds no partner element. Check for null before using the name.
            get { return PartnerField; }
            set { PartnerField = value; }
        }
        protected string PartnerField;
    }
}
