/*
 * Single-record request for security-login-role-config-get, answered by
 * SecurityLoginRoleConfigGetResult with one Attributes record instead of a list. RoleName and
 * Vserver are plain strings. DesiredAttributes reuses SecurityLoginRoleConfigInfo, the type of
 * that returned record. Unlike the -iter variant, this request has no paging fields.
 */
namespace GaldaLor.Filer.Cluster.Security {
	using global::System.Xml.Serialization;

	[XmlRoot("security-login-role-config-get")]
	public partial class SecurityLoginRoleConfigGet : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Security.SecurityLoginRoleConfigGetResult> { 
	    private GaldaLor.Filer.Cluster.Security.SecurityLoginRoleConfigInfo DesiredAttributesField;
	    private string RoleNameField;
	    private string VserverField;
	    [XmlElement(ElementName="desired-attributes", IsNullable=false)]
	    public GaldaLor.Filer.Cluster.Security.SecurityLoginRoleConfigInfo DesiredAttributes {
	        get { return this.DesiredAttributesField; }
	        set { this.DesiredAttributesField = value; }
	    }
	
	    [XmlElement(ElementName="role-name", IsNullable=false)]
	    public string RoleName {
	        get { return this.RoleNameField; }
	        set { this.RoleNameField = value; }
	    }
	
	    [XmlElement(ElementName="vserver", IsNullable=false)]
	    public string Vserver {
	        get { return this.VserverField; }
	        set { this.VserverField = value; }
	    }
	}
}
