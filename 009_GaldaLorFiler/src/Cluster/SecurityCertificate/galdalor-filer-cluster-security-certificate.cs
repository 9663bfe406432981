namespace GaldaLor.Filer.Cluster.SecurityCertificate {
  using global::System.Xml.Serialization;
  using GaldaLor;

  /// <summary>
  /// This API generates the certificate signing request for a Vserver.
  /// Returns the certificate request and private key associated with.
  /// <br><br>
  /// Input Parameters:
  /// <br><i>common-name</i> - This parameter specifies the common name to be used in the certificate signing request. This 
  /// parameter is required.
  /// <br><i>country</i> (optional) - This parameter specifies the country code to be used in the certificate signing request. The
  /// default value is US.
  /// <br><i>email-address</i> (optional) - This parameter specifies the email address to be used in the certificate signing request.
  /// <br><i>hash-function</i> (optional) - This parameter specifies the hash function to be used in the certificate signing request. 
  /// The valid values are:
  /// <ul>
  ///   <li>"MD5" - MD5</li>
  ///   <li>"SHA1" - SHA-1</li>
  ///   <li>"SHA256" - SHA-256</li>
  /// </ul>
  /// The default value is SHA256.
  /// <br><i>locality</i> (optional) - This parameter specifies the locality to be used in the certificate signing request.
  /// <br><i>organization</i> (optional) - This parameter specifies the organization to be used in the certificate signing request.
  /// <br><i>organization-unit</i> (optional) - This parameter specifies the organization unit to be used in the certificate signing 
  /// request.
  /// <br><i>size</i> (optional) - This parameter specifies the size of cluster. The valid values are:
  /// <ul>
  ///   <li>"512" - 512 bits</li>
  ///   <li>"1024" - 1,024 bits</li>
  ///   <li>"1536" - 1,536 bits</li>
  ///   <li>"2048" - 2,048 bits</li>
  /// </ul>
  /// The default value is 1024 bits.
  /// <br><i>state</i> (optional) - This parameter specifies the state to be used in the certificate signing request.
  /// <br>
  /// <br>
  /// Output Elements:
  /// <br><i>csr</i> - Contains content of the certificate signing request
  /// <br><i>private-key</i> - Contains content of the private key
  /// </summary>
  [XmlRoot("security-certificate-generate-csr")]
  public partial class SecurityCertificateGenerateCsr : NaApi<SecurityCertificateGenerateCsrResult> {
    private string CommonNameField;
    private string CountryField;
    private string EmailAddressField;
    private string HashFunctionField;
    private string LocalityField;
    private string OrganizationField;
    private string OrganizationUnitField;
    private string SizeField;
    private string StateField;
    /// <summary>
    /// The server requires this field. Every other CSR field is optional.
    /// </summary>
    [XmlElement("common-name")]
    public string CommonName {
      get { return this.CommonNameField; }
      set { this.CommonNameField = value; }
    }

    /// <summary>
    /// When unset, the server uses US.
    /// </summary>
    [XmlElement("country")]
    public string Country {
      get { return this.CountryField; }
      set { this.CountryField = value; }
    }

    [XmlElement("email-address")]
    public string EmailAddress {
      get { return this.EmailAddressField; }
      set { this.EmailAddressField = value; }
    }

    /// <summary>
    /// When unset, SHA256 is used. Accepted values are MD5, SHA1 and SHA256.
    /// </summary>
    [XmlElement("hash-function")]
    public string HashFunction {
      get { return this.HashFunctionField; }
      set { this.HashFunctionField = value; }
    }

    [XmlElement("locality")]
    public string Locality {
      get { return this.LocalityField; }
      set { this.LocalityField = value; }
    }

    [XmlElement("organization")]
    public string Organization {
      get { return this.OrganizationField; }
      set { this.OrganizationField = value; }
    }

    [XmlElement("organization-unit")]
    public string OrganizationUnit {
      get { return this.OrganizationUnitField; }
      set { this.OrganizationUnitField = value; }
    }

    /// <summary>
    /// The key size in bits is sent as text, such as "2048" rather than a number. When unset, the
    /// size is 1024.
    /// </summary>
    [XmlElement("size")]
    public string Size {
      get { return this.SizeField; }
      set { this.SizeField = value; }
    }

    [XmlElement("state")]
    public string State {
      get { return this.StateField; }
      set { this.StateField = value; }
    }
  }

  [XmlRoot("results")]
  public partial class SecurityCertificateGenerateCsrResult : ApiResult {
    private string CsrField;
    private string PrivateKeyField;
    /// <summary>
    /// Csr and PrivateKey arrive in the same response, so the private key is held in this object
    /// and in any serialized copy of it.
    /// </summary>
    [XmlElement("csr")]
    public string Csr {
      get { return this.CsrField; }
      set { this.CsrField = value; }
    }

    [XmlElement("private-key")]
    public string PrivateKey {
      get { return this.PrivateKeyField; }
      set { this.PrivateKeyField = value; }
    }
  }

  /// <summary>
  /// Retrieves the information about the certificate files for the cluster represented.
  /// Iterates over the complete list of objects in the system fetching the requested
  /// attribute.
  /// <br><br>
  /// Input Parameters:
  /// <br><i>desired-attributes</i> (optional) - Input desired-attributes as an XML structure
  /// containing the fields that have to be returned. When this API is invoked with a desired
  /// attribute structure, only the fields in this structure will be returned in every instance
  /// in the output. Note, the key attributes will always be returned for every instance in the
  /// output. Specifying a field that is not supported will be silently ignored and will not show
  /// up in the output in any instance.
  /// <br><i>max-records</i> (optional) - The maximum number of records to return in this call. Default: 20. Range:
  /// 0 to 2147483647.
  /// <br><i>query</i> (optional) - Restrict the set of objects on which the operation is to be performed to
  /// objects identified by the query. Operations may choose to ignore (silently) fields set on the query
  /// which are not supported by the operation.
  /// <br><i>tag</i> (optional) - Tag returned from the previous query. Input NULL for the first query.
  /// <br><br>
  /// Output Elements:
  /// <br><i>attributes-list</i> (optional) - List of desired certificate-file-info elements.
  /// <br><i>next-tag</i> (optional) - Tag value for the next invocation (of the API).
  /// Absence of this field means that the API has completed successfully. Set this tag in the
  /// next invocation of this API.
  /// <br><i>num-records</i> - The number of records returned.
  /// </summary>
  [XmlRoot("security-certificate-file-get-iter")]
  public partial class SecurityCertificateFileGetIter : NaApi<SecurityCertificateFileGetIterResult> {
    private CertificateFileInfo DesiredAttributesField;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private CertificateFileInfo QueryField;
    private string TagField;
    /// <summary>
    /// Only the fields populated here come back, along with the key fields. Unsupported fields are
    /// ignored without an error.
    /// </summary>
    [XmlElement("desired-attributes")]
    public CertificateFileInfo DesiredAttributes {
      get { return this.DesiredAttributesField; }
      set { this.DesiredAttributesField = value; }
    }

    /// <summary>
    /// When unset, the server returns 20 records. The valid range is 0 to 2147483647, which is
    /// int.MaxValue even though the property is a long.
    /// </summary>
    [XmlElement("max-records")]
    public long? MaxRecords {
      get { return this.MaxRecordsField; }
      set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
    }

    /// <summary>
    /// The server may silently ignore query fields it does not support, so a query can match more
    /// certificates than its fields suggest.
    /// </summary>
    [XmlElement("query")]
    public CertificateFileInfo Query {
      get { return this.QueryField; }
      set { this.QueryField = value; }
    }

    /// <summary>
    /// Null on the first call. After that, pass the previous result's NextTag.
    /// </summary>
    [XmlElement("tag")]
    public string Tag {
      get { return this.TagField; }
      set { this.TagField = value; }
    }
  }

  [XmlRoot("results")]
  public partial class SecurityCertificateFileGetIterResult : ApiResult {
    private CertificateFileInfo[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <summary>
    /// Null rather than an empty array when the response has no attributes-list element.
    /// </summary>
    [XmlArrayItem("certificate-file-info"), XmlArray("attributes-list")]
    public CertificateFileInfo[] AttributesList {
      get { return this.AttributesListField; }
      set { this.AttributesListField = value; }
    }

    /// <summary>
    /// Absent when paging is finished. Otherwise send it back as Tag.
    /// </summary>
    [XmlElement("next-tag")]
    public string NextTag {
      get { return this.NextTagField; }
      set { this.NextTagField = value; }
    }

    /// <summary>
    /// Counts the records in this page only, not the total across all pages.
    /// </summary>
    [XmlElement("num-records")]
    public long? NumRecords {
      get { return this.NumRecordsField; }
      set { this.NumRecordsField = value; }
    }
  }

  /// <summary>
  /// Holds information about a certificate.
  ///
  /// Attributes:
  /// <ul>
  /// <li>Certificate-authority
  /// (optional) - This parameter specifies the value of CA attribute in the certificate.</li>
  /// <li>Common-name - This parameter specifies the name of the certificate holder.</li>
  /// <li>Country
  /// (optional) - This parameter specifies the country code in the certificate. The default value is US.</li>
  /// <li>Email-address
  /// (optional) - This parameter specifies the email address in the certificate.</li>
  /// <li>Expiration-date
  /// (optional) - Certificate Expiration Date in UTC</li>
  /// <li>Expire-days
  /// (optional) - This parameter specifies the certificate validity period in days. The default value is 365 days.</li>
  /// <li>Hash-function
  /// (optional) - This parameter specifies the hash function in certificate. The valid values are:
  /// 
  /// The valid values are:
  /// <ul>
  ///   <li>"MD5" - MD5</li>
  ///   <li>"SHA1" - SHA-1</li>
  ///   <li>"SHA256" - SHA-256</li>
  /// </ul></li>
  /// <li>Locality
  /// (optional) - This parameter specifies the locality in the certificate.</li>
  /// <li>Organization
  /// (optional) - This parameter specifies the organization name in the certificate.</li>
  /// <li>Organization-unit
  /// (optional) - This parameter specifies the comparative distinguished name of a certificate holder.</li>
  /// <li>Protocol
  /// (optional) - Protocol for the certificate
  /// 
  /// The valid values are:
  /// <ul>
  ///   <li>"SSL3" - SSL version 3</li>
  ///   <li>"TLS1" - TLS version 1</li>
  /// </ul></li>
  /// <li>Public-certificate
  /// - This parameter specifies the public key in the certificate. This is a required parameter.</li>
  /// <li>Serial-number
  /// (optional) - This parameter specifies the value of serial number attribute in the certificate. The default value is 
  /// generated serially.</li>
  /// <li>Size
  /// (optional) - This parameter specifies the key size of the certificate.
  /// 
  /// The valid values are:
  /// <ul>
  ///   <li>"512" - 512 bits</li>
  ///   <li>"1024" - 1,024 bits</li>
  ///   <li>"1536" - 1,536 bits</li>
  ///   <li>"2048" - 2,048 bits</li>
  /// </ul></li>
  /// <li>Start-date
  /// (optional) - This parameter specifies the commencement date for the certificate validity period.
  /// The date should be specified in YYYYMMDD format. The default value is the current system date.</li>
  /// <li>State
  /// (optional) - This parameter specifies the state in the certificate.</li>
  /// <li>Subtype
  /// (optional) - Certificate subtype
  /// 
  /// The valid values are:
  /// <ul>
  ///   <li>"intermediate" - Intermediate certificate</li>
  ///   <li>"root_ca" - Root certificate</li>
  ///   <li>"server" - Server certificate</li>
  /// </ul></li>
  /// <li>Type
  /// (optional) - Type of the certificate
  /// 
  /// The valid values are:
  /// <ul>
  ///   <li>"client" - Client certificate</li>
  ///   <li>"client_ca" - Root certificate for client</li>
  ///   <li>"root_ca" - Generic root certificate</li>
  ///   <li>"server" - Generic server certificate</li>
  ///   <li>"server_ca" - Root certificate for server</li>
  /// </ul></li>
  /// <li>Vserver
  /// (optional) - Vserver to which this certificate is applicable. If this parameter is not specified, the certificate is applicable to the entire cluster.</li>
  /// </ul>
  /// </summary>
  [XmlRoot("certificate-info")]
  public partial class CertificateInfo : NaSerializable {
    private string CertificateAuthorityField;
    private string CommonNameField;
    private string CountryField;
    private string EmailAddressField;
    private decimal? ExpirationDateField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExpirationDateSpecified;
    private int? ExpireDaysField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExpireDaysSpecified;
    private string HashFunctionField;
    private string LocalityField;
    private string OrganizationField;
    private string OrganizationUnitField;
    private string ProtocolField;
    private string PublicCertificateField;
    private string SerialNumberField;
    private string SizeField;
    private int? StartDateField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StartDateSpecified;
    private string StateField;
    private string SubtypeField;
    private string TypeField;
    private string VserverField;
    [XmlElement("certificate-authority")]
    public string CertificateAuthority {
      get { return this.CertificateAuthorityField; }
      set { this.CertificateAuthorityField = value; }
    }

    [XmlElement("common-name")]
    public string CommonName {
      get { return this.CommonNameField; }
      set { this.CommonNameField = value; }
    }

    [XmlElement("country")]
    public string Country {
      get { return this.CountryField; }
      set { this.CountryField = value; }
    }

    [XmlElement("email-address")]
    public string EmailAddress {
      get { return this.EmailAddressField; }
      set { this.EmailAddressField = value; }
    }

    /// <summary>
    /// The expiration date in UTC, held as a decimal. Assigning sets ExpirationDateSpecified.
    /// </summary>
    [XmlElement("expiration-date")]
    public decimal? ExpirationDate {
      get { return this.ExpirationDateField; }
      set { this.ExpirationDateField = value; this.ExpirationDateSpecified = true; }
    }

    /// <summary>
    /// The validity period in days. When unset, it is 365.
    /// </summary>
    [XmlElement("expire-days")]
    public int? ExpireDays {
      get { return this.ExpireDaysField; }
      set { this.ExpireDaysField = value; this.ExpireDaysSpecified = true; }
    }

    [XmlElement("hash-function")]
    public string HashFunction {
      get { return this.HashFunctionField; }
      set { this.HashFunctionField = value; }
    }

    [XmlElement("locality")]
    public string Locality {
      get { return this.LocalityField; }
      set { this.LocalityField = value; }
    }

    [XmlElement("organization")]
    public string Organization {
      get { return this.OrganizationField; }
      set { this.OrganizationField = value; }
    }

    [XmlElement("organization-unit")]
    public string OrganizationUnit {
      get { return this.OrganizationUnitField; }
      set { this.OrganizationUnitField = value; }
    }

    [XmlElement("protocol")]
    public string Protocol {
      get { return this.ProtocolField; }
      set { this.ProtocolField = value; }
    }

    /// <summary>
    /// The server requires this field. It holds the public key in the certificate.
    /// </summary>
    [XmlElement("public-certificate")]
    public string PublicCertificate {
      get { return this.PublicCertificateField; }
      set { this.PublicCertificateField = value; }
    }

    /// <summary>
    /// Kept as a string. When unset, the server generates the value serially.
    /// </summary>
    [XmlElement("serial-number")]
    public string SerialNumber {
      get { return this.SerialNumberField; }
      set { this.SerialNumberField = value; }
    }

    [XmlElement("size")]
    public string Size {
      get { return this.SizeField; }
      set { this.SizeField = value; }
    }

    /// <summary>
    /// A YYYYMMDD date packed into an int. Eight digits top out at 99991231, well under
    /// int.MaxValue. When unset, the current system date is used.
    /// </summary>
    [XmlElement("start-date")]
    public int? StartDate {
      get { return this.StartDateField; }
      set { this.StartDateField = value; this.StartDateSpecified = true; }
    }

    [XmlElement("state")]
    public string State {
      get { return this.StateField; }
      set { this.StateField = value; }
    }

    [XmlElement("subtype")]
    public string Subtype {
      get { return this.SubtypeField; }
      set { this.SubtypeField = value; }
    }

    /// <summary>
    /// Type and Subtype are separate strings with overlapping vocabularies. "root_ca" and "server"
    /// are valid in both lists.
    /// </summary>
    [XmlElement("type")]
    public string Type {
      get { return this.TypeField; }
      set { this.TypeField = value; }
    }

    /// <summary>
    /// When null, the certificate applies to the whole cluster rather than to one Vserver.
    /// </summary>
    [XmlElement("vserver")]
    public string Vserver {
      get { return this.VserverField; }
      set { this.VserverField = value; }
    }
  }
}
