/*
 * Paged-list request for security-login-role-config-get-iter, answered by
 * SecurityLoginRoleConfigGetIterResult. Query and DesiredAttributes both hold a
 * SecurityLoginRoleConfigInfo, the same record the result lists. MaxRecords is sent only after
 * assignment, because its setter raises MaxRecordsSpecified, and null strings and objects are
 * omitted. Tag is the same string type as the result's NextTag, so one reply's NextTag can be
 * copied into the next request.
 */
namespace GaldaLor.Filer.Cluster.Security {
	using global::System.Xml.Serialization;

	[XmlRoot("security-login-role-config-get-iter")]
	public partial class SecurityLoginRoleConfigGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Security.SecurityLoginRoleConfigGetIterResult> { 
	    private GaldaLor.Filer.Cluster.Security.SecurityLoginRoleConfigInfo DesiredAttributesField;
	    private long? MaxRecordsField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
	    private GaldaLor.Filer.Cluster.Security.SecurityLoginRoleConfigInfo QueryField;
	    private string TagField;
	    [XmlElement(ElementName="desired-attributes", IsNullable=false)]
	    public GaldaLor.Filer.Cluster.Security.SecurityLoginRoleConfigInfo DesiredAttributes {
	        get { return this.DesiredAttributesField; }
	        set { this.DesiredAttributesField = value; }
	    }
	
	    /// <summary>
	    /// Assigning null still raises MaxRecordsSpecified, since the setter sets the flag on every
	    /// assignment.
	    /// </summary>
	    [XmlElement(ElementName="max-records")]
	    public long? MaxRecords {
	        get { return this.MaxRecordsField; }
	        set {
	            this.MaxRecordsField = value; 
	            this.MaxRecordsSpecified = true;
	        }
	    }
	
	    [XmlElement(ElementName="query", IsNullable=false)]
	    public GaldaLor.Filer.Cluster.Security.SecurityLoginRoleConfigInfo Query {
	        get { return this.QueryField; }
	        set { this.QueryField = value; }
	    }
	
	    [XmlElement(ElementName="tag", IsNullable=false)]
	    public string Tag {
	        get { return this.TagField; }
	        set { this.TagField = value; }
	    }
	}
}
