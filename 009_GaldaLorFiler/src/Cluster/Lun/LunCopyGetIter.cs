/*
 * Describes the lun-copy-get-iter request, which NaApi binds to LunCopyGetIterResult. It holds
 * LunCopyInfo query and desired-attributes elements, a tag string and an optional max-records
 * count.
 */
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Cluster.Lun;

namespace GaldaLor.Filer.Cluster.Lun {
[XmlRootAttribute("lun-copy-get-iter")]
public partial class LunCopyGetIter : NaApi <LunCopyGetIterResult>
{
    /// <summary>
    /// DesiredAttributes and Query share the LunCopyInfo type but serialize under different element
    /// names, and each is left out while null.
    /// </summary>
    private LunCopyInfo DesiredAttributesField;
    /// <summary>
    /// max-records is written only after the MaxRecords setter has set MaxRecordsSpecified.
    /// </summary>
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private LunCopyInfo QueryField;
    private string TagField;
    [XmlElement("desired-attributes")]
    public LunCopyInfo DesiredAttributes {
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
    public LunCopyInfo Query {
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
