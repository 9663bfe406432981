/*
 * Paged-list request for quota-policy-get-iter, answered by QuotaPolicyGetIterResult. Query and
 * DesiredAttributes both hold a QuotaPolicyInfo, the same type as the result's AttributesList
 * items. MaxRecords reaches the XML only after assignment, because its setter raises
 * MaxRecordsSpecified, and null strings and objects are omitted. Tag has the same string type as
 * the result's NextTag, so a reply's NextTag can be passed back as Tag.
 */
namespace GaldaLor.Filer.Cluster.Quota {
	using global::System.Xml.Serialization;

	[XmlRoot("quota-policy-get-iter")]
	public partial class QuotaPolicyGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Quota.QuotaPolicyGetIterResult> { 
	    private GaldaLor.Filer.Cluster.Quota.QuotaPolicyInfo DesiredAttributesField;
	    private long? MaxRecordsField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
	    private GaldaLor.Filer.Cluster.Quota.QuotaPolicyInfo QueryField;
	    private string TagField;
	    [XmlElement(ElementName="desired-attributes", IsNullable=false)]
	    public GaldaLor.Filer.Cluster.Quota.QuotaPolicyInfo DesiredAttributes {
	        get { return this.DesiredAttributesField; }
	        set { this.DesiredAttributesField = value; }
	    }
	
	    [XmlElement(ElementName="max-records")]
	    public long? MaxRecords {
	        get { return this.MaxRecordsField; }
	        set {
	            this.MaxRecordsField = value; 
	            this.MaxRecordsSpecified = true;
	        }
	    }
	
	    [XmlElement(ElementName="query", IsNullable=false)]
	    public GaldaLor.Filer.Cluster.Quota.QuotaPolicyInfo Query {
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
