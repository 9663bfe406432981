using System;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.SecurityCertificate {

///<summary>
///Returns a list of X.509 certificate information.
///</summary>
[XmlRoot("security-certificate-get-iter")]
public partial class SecurityCertificateGetIter : NaApi<SecurityCertificateGetIterResult>  {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
    /// The fields to return.
    /// </summary>

    [XmlElement("desired-attributes")]
    public CertificateInfo DesiredAttributes {
        // DesiredAttributes limits the fields returned, and Query limits which certificates match.
        // Null members of either are left out of the XML, so they do not filter.
        get {
            return this.DesiredAttributesField;
        }
        set {
            this.DesiredAttributesField = value;
        }
    }

    private CertificateInfo DesiredAttributesField;

    /// <summary>
    /// The maximum number of records to return in this call. Default: <20>
    /// </summary>

    [XmlElement("max-records")]
    public Nullable<long> MaxRecords {
        // Unset means 20 per call. Follow NextTag to fetch the rest. For example, 45 certificates
        // take three calls at the default of 20.
        get {
            return this.MaxRecordsField;
        }
        set {
            this.MaxRecordsField = value;
            // Assigning the property, null included, sets MaxRecordsSpecified so XmlSerializer
            // writes the element.
            MaxRecordsSpecified = true;
        }
    }

    private Nullable<long> MaxRecordsField;

    /// <summary>
    /// A query that specifies which objects to return. A query could be specified on
    /// any number of attributes in the security-certificate object. All
    /// certificates which match the query details will be returned.
    /// </summary>

    [XmlElement("query")]
    public CertificateInfo Query {
        get {
            return this.QueryField;
        }
        set {
            this.QueryField = value;
        }
    }

    private CertificateInfo QueryField;

    /// <summary>
    /// Tag from a previous call.
    /// </summary>

    [XmlElement("tag")]
    public string Tag {
        // Leave Tag null for the first call. Afterwards, pass NextTag from the previous result.
        get {
            return this.TagField;
        }
        set {
            this.TagField = value;
        }
    }

    private string TagField;
}

///<summary>
///Result of API call.
///</summary>
[XmlRoot("results")]
public class SecurityCertificateGetIterResult : ApiResult {
        /// <summary>
    /// Attributes of X.509 certificates returned in the response.
    /// </summary>

    [XmlArray("attributes-list")]

    [XmlArrayItem("certificate-info")]
    public CertificateInfo[] AttributesList {
        get {
            return this.AttributesListField;
        }
        set {
            this.AttributesListField = value;
        }
    }

    private CertificateInfo[] AttributesListField;

    /// <summary>
    /// The continuation tag for subsequent calls to get the remaining tuples, if the
    /// maximum number of tuples to return was specified in the input.
    /// </summary>

    [XmlElement("next-tag")]
    public string NextTag {
        // NextTag is present only when more records remain beyond MaxRecords.
        get {
            return this.NextTagField;
        }
        set {
            this.NextTagField = value;
        }
    }

    private string NextTagField;

    /// <summary>
    /// The number of records returned in this call.
    /// </summary>

    [XmlElement("num-records")]
    public Nullable<long> NumRecords {
        // NumRecords counts the records in this call only, not the total across all calls.
        get {
            return this.NumRecordsField;
        }
        set {
            this.NumRecordsField = value;
        }
    }

    private Nullable<long> NumRecordsField;
}
}
