/*
 * Maps shelf-bay-info: a bay count that is written only after BayCount is assigned, and a bay-list
 * wrapper whose items are bay-info elements. If the wrapper is missing, BayList stays null.
 */
namespace GaldaLor.Filer.Cluster.Ses
{
    using global::System.Xml.Serialization;

    [XmlRoot("shelf-bay-info")]
    public partial class ShelfBayInfo: NaSerializable
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BayCountSpecified;
        private int? bayCount;

        [XmlElement("bay-count")]
        public int? BayCount
        {
            get { return bayCount; }
            set { bayCount = value; BayCountSpecified = true; }
        }
        [XmlArray("bay-list")]
        [XmlArrayItem("bay-info")]
        public BayInfo[] BayList { get; set; }
    }
}
