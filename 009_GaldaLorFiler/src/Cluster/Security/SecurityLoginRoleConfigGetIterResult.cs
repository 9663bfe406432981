/*
 * Reply to the role-config list request. Each security-login-role-config-info child of
 * attributes-list becomes one array entry, and NextTag and NumRecords are read from their own
 * elements. Any element missing from the reply leaves its property null.
 */
namespace GaldaLor.Filer.Cluster.Security {
	using global::System.Xml.Serialization;

	[XmlRoot("results")]
	public partial class SecurityLoginRoleConfigGetIterResult : GaldaLor.ApiResult { 
	    private GaldaLor.Filer.Cluster.Security.SecurityLoginRoleConfigInfo[] AttributesListField;
	    private string NextTagField;
	    private long? NumRecordsField;
	    [XmlArray("attributes-list", IsNullable=false)]
	    [XmlArrayItem("security-login-role-config-info")]
	    public GaldaLor.Filer.Cluster.Security.SecurityLoginRoleConfigInfo[] AttributesList {
	        get { return this.AttributesListField; }
	        set { this.AttributesListField = value; }
	    }
	
	    [XmlElement(ElementName="next-tag", IsNullable=false)]
	    public string NextTag {
	        get { return this.NextTagField; }
	        set { this.NextTagField = value; }
	    }
	
	    [XmlElement(ElementName="num-records")]
	    public long? NumRecords {
	        get { return this.NumRecordsField; }
	        set { this.NumRecordsField = value; }
	    }
	}
}
