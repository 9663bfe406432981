/*
 * Paged-list request for nis-get-iter, answered by NisGetIterResult. Query and DesiredAttributes
 * both hold a NisDomainConfigInfo, the same record type the result returns in its AttributesList.
 * MaxRecords is written only after it has been assigned, because its setter raises
 * MaxRecordsSpecified. Tag has the same string type as the result's NextTag, so one reply's
 * NextTag can be copied into the next request's Tag.
 */
namespace GaldaLor.Filer.Cluster.Nis {
	using global::System.Xml.Serialization;

	[XmlRoot("nis-get-iter")]
	public partial class NisGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Nis.NisGetIterResult> { 
	    private GaldaLor.Filer.Cluster.Nis.NisDomainConfigInfo DesiredAttributesField;
	    private long? MaxRecordsField;
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
	    private GaldaLor.Filer.Cluster.Nis.NisDomainConfigInfo QueryField;
	    private string TagField;
	    [XmlElement(ElementName="desired-attributes", IsNullable=false)]
	    public GaldaLor.Filer.Cluster.Nis.NisDomainConfigInfo DesiredAttributes {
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
	    public GaldaLor.Filer.Cluster.Nis.NisDomainConfigInfo Query {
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
