/*
 * Maps one LUN to a shelf bay as an XmlSerializer record with two nullable integers, so an absent
 * element leaves the matching value null.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Ses {
/// <summary>
/// LUN-to-shelf-bay mapping information.
/// </summary>
[XmlRoot(ElementName="bay-info")]
public class BayInfo : GaldaLor.NaSerializable {
              /// <summary>
              /// Only Lun sets a Specified flag on assignment; ShelfBay has none.
              /// </summary>
              [XmlElement(ElementName="lun")]
              public int? Lun {
                  get { return LunField; }
                  set { LunField = value; LunSpecified = true; }
              }
              private int? LunField;
                private bool LunSpecified = false;
              [XmlElement(ElementName="shelf-bay")]
              public int? ShelfBay {
                  get { return ShelfBayField; }
                  set { ShelfBayField = value; }
              }
              private int? ShelfBayField;
}
}
