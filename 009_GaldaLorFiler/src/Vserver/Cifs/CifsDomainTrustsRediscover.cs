namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///Rediscovers a list of domains or a single domain on behalf a CIFS-enabled Vserver, and retrieves the list of
    ///accessible domains (both forest and external).
    ///</summary>
    [XmlRoot("cifs-domain-trusts-rediscover")]
    public partial class CifsDomainTrustsRediscover : NaApi<CifsDomainTrustsRediscoverResult> {
    }
    
    /// <summary>
    ///Results of <code>cifs-domain-trusts-rediscover</code> request.
    ///Contains all the elements returned in <a href="?file=./p/results+struct-results.html">
    ///<results> response</results></a>.
    ///</summary>
    [XmlRoot("results")]
    public partial class CifsDomainTrustsRediscoverResult : ApiResult {
    }
}
