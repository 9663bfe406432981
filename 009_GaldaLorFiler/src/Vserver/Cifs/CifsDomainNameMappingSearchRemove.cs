namespace GaldaLor.Filer.Vserver.Cifs
{
    using global::System.Xml.Serialization;
    using global::System.Xml.Schema;
    /// <summary>
	///Removes name mapping metadata for the trusted realms specified in 'trusted-domains'.<br>
	///
	///Possible error: 16638 - Failed to look up domain.
	///<p>Attributes: non-required, write-once<p>Can be used as query: True<p>Failure when attribute in query and not supported: False<p>
	///
	///</summary>
	[XmlRoot("cifs-domain-name-mapping-search-remove")]
	public class CifsDomainNameMappingSearchRemove : NaApi<CifsDomainNameMappingSearchRemoveResult>
	{
        
        /// <summary>
        /// Serialized as a trusted-domains wrapper holding one realm-name per entry. A null array
        /// leaves trusted-domains out, while an empty array writes the wrapper with no children.
        /// </summary>
        private string[] TrustedDomainsField;
		
		/// <summary>
		///The set of trusted realms for which to remove name mapping metadata.
		///</summary>
		[XmlArray("trusted-domains")]
		[XmlArrayItem("realm-name")]
		public string[] TrustedDomains
		{
            get { return this.TrustedDomainsField; }
            set { this.TrustedDomainsField = value; }
		}

	}

	[XmlRoot("results")]
	public class CifsDomainNameMappingSearchRemoveResult : ApiResult {
	}
}
