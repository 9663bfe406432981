/*
 * Reply to the read-ahead settings list request. Each qos-settings-read-ahead-info child of
 * attributes-list becomes one array entry, and next-tag and num-records fill their own properties.
 * Any element missing from the reply leaves its property null.
 */
namespace GaldaLor.Filer.Cluster.Qos {
	using global::System.Xml.Serialization;

	[XmlRoot("results")]
	public partial class QosSettingsReadAheadGetIterResult : GaldaLor.ApiResult { 
	    private GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadInfo[] AttributesListField;
	    private string NextTagField;
	    private long? NumRecordsField;
	    [XmlArray("attributes-list", IsNullable=false)]
	    [XmlArrayItem("qos-settings-read-ahead-info")]
	    public GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadInfo[] AttributesList {
	        get { return this.AttributesListField; }
	        set { this.AttributesListField = value; }
	    }
	
	    [XmlElement(ElementName="next-tag", IsNullable=false)]
	    public string NextTag {
	        get { return this.NextTagField; }
	        set { this.NextTagField = value; }
	    }
	
	    /// <summary>
	    /// NumRecords has no Specified flag; an absent element reads as null.
	    /// </summary>
	    [XmlElement(ElementName="num-records")]
	    public long? NumRecords {
	        get { return this.NumRecordsField; }
	        set { this.NumRecordsField = value; }
	    }
	}
}
