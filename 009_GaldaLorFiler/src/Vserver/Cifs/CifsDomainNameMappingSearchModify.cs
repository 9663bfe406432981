using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Cifs {
    /// <summary>
    ///
    /// An SVM can optionally match its NetBIOS domain name from a list of trusted realm names during SVM CIFS setup. When this behavior is enabled, an SVM checks that its NetBIOS domain name also appears as part of a realm name from the list. This API helps to modify the existing SVM-specific list of realms to check. Once the realm name is renamed, the existing associated CIFS domain configuration is renamed too.
    ///
    /// To optionally enable matching, run the vserver cifs domain name-mapping-search modify command in the advanced privilege level.
    /// </summary>
[XmlRoot("cifs-domain-name-mapping-search-modify")]
    public class CifsDomainNameMappingSearchModify : NaApi<CifsDomainNameMappingSearchModifyResult> {
    /// <summary>
    /// Required property.
    /// <br/>
    ///
    ///A list of the realm names that this SVM is authorized to bind.

    /// </summary>
        [XmlArray("trusted-domains")]   [XmlArrayItem("realm-name")]
        public string[] TrustedDomains { get; set; }

    }

    /// <summary>
    /// Result for the <see cref="CifsDomainNameMappingSearchModify"/> API.
/// </summary>
/// <seealso cref="CifsDomainNameMappingSearchModify"/>
    [XmlRoot("results")]
    public class CifsDomainNameMappingSearchModifyResult : ApiResult {
    }
}
