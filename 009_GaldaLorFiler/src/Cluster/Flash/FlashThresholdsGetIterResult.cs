/*
 * Receives the flash-thresholds-get-iter response from a results element: the profiles listed
 * under attributes-list, together with next-tag and num-records.
 */
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Cluster.Flash;

namespace GaldaLor.Filer.Cluster.Flash {
[global::System.Xml.Serialization.XmlRootAttribute("results")]
public partial class FlashThresholdsGetIterResult : ApiResult {
    private FlashThresholdProfile[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <summary>
    /// Each flash-threshold-profile child becomes one array entry. Under XmlSerializer, an empty
    /// attributes-list gives an empty array and a missing one leaves the array null.
    /// </summary>
    [XmlArray("attributes-list")]
    [XmlArrayItem("flash-threshold-profile")]
    public FlashThresholdProfile[] AttributesList {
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
