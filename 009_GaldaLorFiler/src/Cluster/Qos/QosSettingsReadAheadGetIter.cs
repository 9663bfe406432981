/*
 * Paged-list request for qos-settings-read-ahead-get-iter, answered by
 * QosSettingsReadAheadGetIterResult. Query and DesiredAttributes both hold a
 * QosSettingsReadAheadInfo, the same type as the items in the result's AttributesList. Tag is a
 * plain string matching the result's NextTag, so a reply's NextTag can be passed back as the next
 * request's Tag. Null objects and strings are omitted from the XML.
 */
namespace GaldaLor.Filer.Cluster.Qos {
	using global::System.Xml.Serialization;

	[XmlRoot("qos-settings-read-ahead-get-iter")]
	public partial class QosSettingsReadAheadGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadGetIterResult> { 
	    private GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadInfo DesiredAttributesField;
	    private long? MaxRecordsField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
	    private GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadInfo QueryField;
	    private string TagField;
	    [XmlElement(ElementName="desired-attributes", IsNullable=false)]
	    public GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadInfo DesiredAttributes {
	        get { return this.DesiredAttributesField; }
	        set { this.DesiredAttributesField = value; }
	    }
	
	    /// <summary>
	    /// Assigning null still raises MaxRecordsSpecified, because the setter sets the flag
	    /// unconditionally.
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
	    public GaldaLor.Filer.Cluster.Qos.QosSettingsReadAheadInfo Query {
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
