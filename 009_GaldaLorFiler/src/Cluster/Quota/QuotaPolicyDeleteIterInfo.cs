/*
 * Serializable record for a quota-policy-delete-iter-info element, pairing a QuotaPolicyInfo key
 * with an error code and message. The ErrorCode setter raises ErrorCodeSpecified, so the code is
 * written only after being assigned. The message and key are left out when they are null.
 */
namespace GaldaLor.Filer.Cluster.Quota {
	using global::System.Xml.Serialization;

	[XmlRoot("quota-policy-delete-iter-info")]
	public partial class QuotaPolicyDeleteIterInfo : GaldaLor.NaSerializable { 
	    private long? ErrorCodeField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
	    private string ErrorMessageField;
	    private GaldaLor.Filer.Cluster.Quota.QuotaPolicyInfo QuotaPolicyKeyField;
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
	
	    [XmlElement(ElementName="quota-policy-key", IsNullable=false)]
	    public GaldaLor.Filer.Cluster.Quota.QuotaPolicyInfo QuotaPolicyKey {
	        get { return this.QuotaPolicyKeyField; }
	        set { this.QuotaPolicyKeyField = value; }
	    }
	}
}
