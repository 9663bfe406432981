/*
 * Reads the net-hosts-get-iter response from a results element: HostsInfo entries under
 * attributes-list, together with next-tag and num-records.
 */
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Cluster.Net;

namespace GaldaLor.Filer.Cluster.Net {
[global::System.Xml.Serialization.XmlRootAttribute("results")]
public partial class NetHostsGetIterResult : ApiResult {
    private HostsInfo[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <summary>
    /// Each hosts-info child under attributes-list becomes one HostsInfo entry, and an absent
    /// wrapper leaves the array null.
    /// </summary>
    [XmlArray("attributes-list")]
    [XmlArrayItem("hosts-info")]
    public HostsInfo[] AttributesList {
      get { return AttributesListField; }
      set { AttributesListField = value; }
    }
    
    [XmlElement("next-tag")]
    public string NextTag {
      get { return NextTagField; }
      set { NextTagField = value; }
    }
    
    [XmlElement("num-records")]
    public long? NumRecords {
      get { return NumRecordsField; }
      set { NumRecordsField = value; }
    }
}
}
