/*
 * Describes the net-hosts-get-iter request, which NaApi binds to NetHostsGetIterResult. It holds
 * HostsInfo query and desired-attributes elements, a tag string and an optional max-records count.
 */
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Cluster.Net;

namespace GaldaLor.Filer.Cluster.Net {
[XmlRootAttribute("net-hosts-get-iter")]
public partial class NetHostsGetIter : NaApi <NetHostsGetIterResult>
{
    private HostsInfo DesiredAttributesField;
    private long? MaxRecordsField;
    /// <summary>
    /// Set only through the MaxRecords setter, and until then max-records is not written.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    /// <summary>
    /// Query and DesiredAttributes are both HostsInfo objects, and each is left out while null.
    /// </summary>
    private HostsInfo QueryField;
    private string TagField;
    [XmlElement("desired-attributes")]
    public HostsInfo DesiredAttributes {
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
    public HostsInfo Query {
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
