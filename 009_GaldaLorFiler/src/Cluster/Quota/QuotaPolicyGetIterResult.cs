/*
 * Reply to quota-policy-get-iter. AttributesList collects each quota-policy-info child of
 * attributes-list, in document order, and NextTag and NumRecords come from their own elements. An
 * element the reply lacks leaves its property null.
 */
namespace GaldaLor.Filer.Cluster.Quota {
	using global::System.Xml.Serialization;

	[XmlRoot("results")]
	public partial class QuotaPolicyGetIterResult : GaldaLor.ApiResult { 
	    private GaldaLor.Filer.Cluster.Quota.QuotaPolicyInfo[] AttributesListField;
	    private string NextTagField;
	    private long? NumRecordsField;
	    [XmlArray("attributes-list", IsNullable=false)]
	    [XmlArrayItem("quota-policy-info")]
	    public GaldaLor.Filer.Cluster.Quota.QuotaPolicyInfo[] AttributesList {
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
