namespace GaldaLor.Filer.Cf
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Gets the storage partner of the local storage system.
    /// </summary>
    [XmlRoot("cf-get-partner")]
    public partial class CfGetPartner : NaApi<CfGetPartnerResult>
    {
    }
}
