/*
 * Serializable record for a security-certificate-delete-iter-info element, pairing a
 * CertificateInfo key with an error code and an error message. The ErrorCode setter raises
 * ErrorCodeSpecified, so the code reaches the XML only after being assigned. The message and key
 * are omitted when null, and on read any absent element leaves its property null.
 */
namespace GaldaLor.Filer.Cluster.SecurityCertificate {
	using global::System.Xml.Serialization;

	[XmlRoot("security-certificate-delete-iter-info")]
	public partial class SecurityCertificateDeleteIterInfo : GaldaLor.NaSerializable { 
	    private long? ErrorCodeField;
	    /// <summary>
	    /// This flag starts false; setting it back to false after an assignment drops error-code
	    /// from the output while keeping the stored value.
	    /// </summary>
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
	    private string ErrorMessageField;
	    private GaldaLor.Filer.Cluster.SecurityCertificate.CertificateInfo SecurityCertificateKeyField;
	    [XmlElement(ElementName="error-code")]
	    public long? ErrorCode {
	        get { return this.ErrorCodeField; }
	        set {
	            this.ErrorCodeField = value; 
	            this.ErrorCodeSpecified = true;
	        }
	    }
	
	    [XmlElement(ElementName="error-message", IsNullable=false)]
	    public string ErrorMessage {
	        get { return this.ErrorMessageField; }
	        set { this.ErrorMessageField = value; }
	    }
	
	    [XmlElement(ElementName="security-certificate-key", IsNullable=false)]
	    public GaldaLor.Filer.Cluster.SecurityCertificate.CertificateInfo SecurityCertificateKey {
	        get { return this.SecurityCertificateKeyField; }
	        set { this.SecurityCertificateKeyField = value; }
	    }
	}
}
