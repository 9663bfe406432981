/*
 * Three-string record for a quota-user element: an id, a name and a type, all kept as text. The id
 * is a string rather than a number, so whatever the element holds is stored unchanged. Any null
 * field is left out when the record is written.
 */
namespace GaldaLor.Filer.Cluster.Quota {
	using global::System.Xml.Serialization;

	[XmlRoot("quota-user")]
	public partial class QuotaUser : GaldaLor.NaSerializable { 
	    private string QuotaUserIdField;
	    private string QuotaUserNameField;
	    private string QuotaUserTypeField;
	    [XmlElement(ElementName="quota-user-id", IsNullable=false)]
	    public string QuotaUserId {
	        get { return this.QuotaUserIdField; }
	        set { this.QuotaUserIdField = value; }
	    }
	
	    [XmlElement(ElementName="quota-user-name", IsNullable=false)]
	    public string QuotaUserName {
	        get { return this.QuotaUserNameField; }
	        set { this.QuotaUserNameField = value; }
	    }
	
	    [XmlElement(ElementName="quota-user-type", IsNullable=false)]
	    public string QuotaUserType {
	        get { return this.QuotaUserTypeField; }
	        set { this.QuotaUserTypeField = value; }
	    }
	}
}
