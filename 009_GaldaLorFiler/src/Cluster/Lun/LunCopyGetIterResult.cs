/*
 * Reads the lun-copy-get-iter response from a results element: LunCopyInfo entries under
 * attributes-list, together with next-tag and num-records.
 */
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Cluster.Lun;

namespace GaldaLor.Filer.Cluster.Lun {
[global::System.Xml.Serialization.XmlRootAttribute("results")]
public partial class LunCopyGetIterResult : ApiResult {
    private LunCopyInfo[] AttributesListField;
    private string NextTagField;
    /// <summary>
    /// Nullable but without a Specified flag, so it stays null when num-records is absent from the
    /// response.
    /// </summary>
    private long? NumRecordsField;
    [XmlArray("attributes-list")]
    [XmlArrayItem("lun-copy-info")]
    public LunCopyInfo[] AttributesList {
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
