/*
 * Reply to the single-record get. Attributes holds one SecurityLoginRoleConfigInfo read from the
 * attributes element and is null when the reply has none.
 */
namespace GaldaLor.Filer.Cluster.Security {
	using global::System.Xml.Serialization;

	[XmlRoot("results")]
	public partial class SecurityLoginRoleConfigGetResult : GaldaLor.ApiResult { 
	    private GaldaLor.Filer.Cluster.Security.SecurityLoginRoleConfigInfo AttributesField;
	    [XmlElement(ElementName="attributes", IsNullable=false)]
	    public GaldaLor.Filer.Cluster.Security.SecurityLoginRoleConfigInfo Attributes {
	        get { return this.AttributesField; }
	        set { this.AttributesField = value; }
	    }
	}
}
