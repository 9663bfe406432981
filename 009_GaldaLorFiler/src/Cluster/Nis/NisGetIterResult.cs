/*
 * Reply to nis-get-iter. AttributesList gathers each nis-domain-config-info element inside
 * attributes-list into one array, while NextTag and NumRecords come from their own elements. Any
 * element the reply lacks leaves its property null.
 */
namespace GaldaLor.Filer.Cluster.Nis {
	using global::System.Xml.Serialization;

	[XmlRoot("results")]
	public partial class NisGetIterResult : GaldaLor.ApiResult { 
	    private GaldaLor.Filer.Cluster.Nis.NisDomainConfigInfo[] AttributesListField;
	    private string NextTagField;
	    private long? NumRecordsField;
	    [XmlArray("attributes-list", IsNullable=false)]
	    [XmlArrayItem("nis-domain-config-info")]
	    public GaldaLor.Filer.Cluster.Nis.NisDomainConfigInfo[] AttributesList {
	        get { return this.AttributesListField; }
	        set { this.AttributesListField = value; }
	    }
	
	    [XmlElement(ElementName="next-tag", IsNullable=false)]
	    public string NextTag {
	        get { return this.NextTagField; }
	        set { this.NextTagField = value; }
	    }
	
	    /// <summary>
	    /// This is null, not zero, when num-records is absent.
	    /// </summary>
	    [XmlElement(ElementName="num-records")]
	    public long? NumRecords {
	        get { return this.NumRecordsField; }
	        set { this.NumRecordsField = value; }
	    }
	}
}
