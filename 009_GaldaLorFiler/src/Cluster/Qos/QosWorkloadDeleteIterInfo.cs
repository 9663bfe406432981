/*
 * Serializable record for a qos-workload-delete-iter-info element, pairing a QosWorkloadInfo key
 * with an error code and message. ErrorCode has a Specified flag that its setter raises, so the
 * code is written only after being assigned. The message and key are omitted whenever they are
 * null.
 */
namespace GaldaLor.Filer.Cluster.Qos {
	using global::System.Xml.Serialization;

	[XmlRoot("qos-workload-delete-iter-info")]
	public partial class QosWorkloadDeleteIterInfo : GaldaLor.NaSerializable { 
	    private long? ErrorCodeField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
	    private string ErrorMessageField;
	    private GaldaLor.Filer.Cluster.Qos.QosWorkloadInfo QosWorkloadKeyField;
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
	
	    [XmlElement(ElementName="qos-workload-key", IsNullable=false)]
	    public GaldaLor.Filer.Cluster.Qos.QosWorkloadInfo QosWorkloadKey {
	        get { return this.QosWorkloadKeyField; }
	        set { this.QosWorkloadKeyField = value; }
	    }
	}
}
