/*
 * Defines the cifs-domain-name-mapping-search-add request, whose only content is a list of trusted
 * domains. Each domain is written as a realm-name item, and the request is paired with an empty
 * result.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Cifs
{
    [XmlRoot("cifs-domain-name-mapping-search-add")]
    public class CifsDomainNameMappingSearchAdd : NaApi<CifsDomainNameMappingSearchAddResult> {
        [XmlArray("trusted-domains")]
        [XmlArrayItem("realm-name")]
        public string[] TrustedDomains { get; set; }
    }

    [XmlRoot("results")]
    public class CifsDomainNameMappingSearchAddResult : ApiResult {
    }
}
