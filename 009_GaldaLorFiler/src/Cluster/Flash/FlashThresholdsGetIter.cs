/*
 * Describes the flash-thresholds-get-iter request, which NaApi binds to
 * FlashThresholdsGetIterResult. Query and DesiredAttributes are both FlashThresholdProfile
 * objects, written as nested elements. Tag and MaxRecords go out as tag and max-records.
 */
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Cluster.Flash;

namespace GaldaLor.Filer.Cluster.Flash {
[XmlRootAttribute("flash-thresholds-get-iter")]
public partial class FlashThresholdsGetIter : NaApi <FlashThresholdsGetIterResult>
{
    private FlashThresholdProfile DesiredAttributesField;
    /// <summary>
    /// MaxRecords is the only member with a Specified flag, so max-records is written only after
    /// its setter has run.
    /// </summary>
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private FlashThresholdProfile QueryField;
    private string TagField;
    [XmlElement("desired-attributes")]
    public FlashThresholdProfile DesiredAttributes {
      get { return DesiredAttributesField; }
      set { DesiredAttributesField = value; }
    }
    
    [XmlElement("max-records")]
    public long? MaxRecords {
      get { return MaxRecordsField; }
      set { MaxRecordsField = value;
        MaxRecordsSpecified = true; }
    }
    
    [XmlElement("query")]
    public FlashThresholdProfile Query {
      get { return QueryField; }
      set { QueryField = value; }
    }
    
    [XmlElement("tag")]
    public string Tag {
      get { return TagField; }
      set { TagField = value; }
    }
}
}
