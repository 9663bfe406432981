/*
 * Reply to quota-list-entries-iter. Every quota-entry child of attributes-list becomes one
 * QuotaEntry in AttributesList, and NextTag and NumRecords are read from their own elements. A
 * missing element leaves the matching property null.
 */
namespace GaldaLor.Filer.Cluster.Quota {
	using global::System.Xml.Serialization;

	[XmlRoot("results")]
	public partial class QuotaListEntriesIterResult : GaldaLor.ApiResult { 
	    private GaldaLor.Filer.Cluster.Quota.QuotaEntry[] AttributesListField;
	    private string NextTagField;
	    private long? NumRecordsField;
	    [XmlArray("attributes-list", IsNullable=false)]
	    [XmlArrayItem("quota-entry")]
	    public GaldaLor.Filer.Cluster.Quota.QuotaEntry[] AttributesList {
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
