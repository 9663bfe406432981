/*
 * Paged-list request for quota-list-entries-iter, answered by QuotaListEntriesIterResult. Query
 * and DesiredAttributes both hold a QuotaEntry, the same type the result returns in
 * AttributesList. MaxRecords is sent only once assigned, because its setter raises
 * MaxRecordsSpecified. Tag shares the string type of the result's NextTag, so one reply's NextTag
 * can seed the next request.
 */
namespace GaldaLor.Filer.Cluster.Quota {
	using global::System.Xml.Serialization;

	[XmlRoot("quota-list-entries-iter")]
	public partial class QuotaListEntriesIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Quota.QuotaListEntriesIterResult> { 
	    private GaldaLor.Filer.Cluster.Quota.QuotaEntry DesiredAttributesField;
	    private long? MaxRecordsField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
	    private GaldaLor.Filer.Cluster.Quota.QuotaEntry QueryField;
	    private string TagField;
	    [XmlElement(ElementName="desired-attributes", IsNullable=false)]
	    public GaldaLor.Filer.Cluster.Quota.QuotaEntry DesiredAttributes {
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
	    public GaldaLor.Filer.Cluster.Quota.QuotaEntry Query {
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
