using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.SecurityCertificate {

//==========================================================================
/// <summary>
/// Iterate over the list of CA issued certificates. <p>
///
///Lists the certificates which when used with the private key of the
///corresponding declared subject indicate whether the root certificate
///of the cluster or server and whether those of the clients are signed by a given CA.
///</summary>
///
[XmlRoot("security-certificate-ca-issued-get-iter")]
public partial class SecurityCertificateCaIssuedGetIter :  NaApi<GaldaLor.Filer.Vserver.SecurityCertificate.SecurityCertificateCaIssuedGetIterResult> {
    private CertificateCaIssuedInfo DesiredAttributesField;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private CertificateCaIssuedInfo QueryField;
    private string TagField;
    /// <summary>
    ///The fields to return.
    ///</summary>
    [XmlElement("desired-attributes")]
    public CertificateCaIssuedInfo DesiredAttributes {
        // A template: only the attributes filled in here are returned for each certificate.
        get {return this.DesiredAttributesField;}
        set { this.DesiredAttributesField = value; }
    }

    /// <summary>
    ///The maximum number of records to return in this call.
    ///Default: 20
    ///</summary>
    [XmlElement("max-records")]
    public long? MaxRecords {
        get {return this.MaxRecordsField;}
        // Defaults to 20 when not assigned. Assigning it, even null, marks MaxRecordsSpecified.
        set { this.MaxRecordsField = value; MaxRecordsSpecified=true;}
    }

    /// <summary>
    ///A query that specifies which objects to return.
    ///A query may be used as a template for matching objects.
    ///</summary>
    [XmlElement("query")]
    public CertificateCaIssuedInfo Query {
        get {return this.QueryField;}
        set { this.QueryField = value; }
    }

    /// <summary>
    ///Tag from a previous call.
    ///Default: null
    ///</summary>
    [XmlElement("tag")]
    public string Tag {
        get {return this.TagField;}
        // Leave null on the first call. On later calls pass NextTag from the previous result to
        // get the next page.
        set { this.TagField = value; }
    }
}

//==========================================================================
///
///<summary>
///Results of the security-certificate-ca-issued-get-iter API from Galdalor vserver
///Filer
///</summary>
///
[XmlRoot("results")]
public partial class SecurityCertificateCaIssuedGetIterResult : ApiResult {
    private CertificateCaIssuedInfo[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <summary>
    ///List of the certificates which when used with the
    ///private key of the corresponding declared subject
    ///indicate whether the root certificate of the cluster
    ///or server and whether those of the clients is signed
    ///by a given CA
    ///</summary>
    [XmlArray("attributes-list"), XmlArrayItem("certificate-ca-issued-info")]
    public CertificateCaIssuedInfo[] AttributesList {
        get {return this.AttributesListField;}
        set { this.AttributesListField = value; }
    }

    /// <summary>
    ///The tag is a monotonically increasing string that indicates how recent
    ///a security certificate is.
    ///</summary>
    [XmlElement("next-tag")]
    public string NextTag {
        get {return this.NextTagField;}
        // Feed this back as Tag to continue listing.
        set { this.NextTagField = value; }
    }

    /// <summary>
    ///The number of security certificates successfully located.
    ///</summary>
    [XmlElement("num-records")]
    public long? NumRecords {
        get {return this.NumRecordsField;}
        // Counts the records in this page, not the total across all pages.
        set { this.NumRecordsField = value; }
    }
}
}
