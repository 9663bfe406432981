/*
 * Maps one adapter phy number and the list of expander phy states reported for it, which is
 * wrapped in expander-phy-states.
 */
namespace GaldaLor.Filer.Cluster.StorageAdapter
{
    using global::System.Xml.Serialization;

    [XmlRoot("sas-adapter-expander-phy-state-info")]
    public class SasAdapterExpanderPhyStateInfo: NaSerializable
    {
        [XmlElement("adapter-phy")]
        public int? AdapterPhy { get; set; }
        [XmlArray("expander-phy-states")]
        [XmlArrayItem("expander-phy-state-info")]
        public ExpanderPhyStateInfo[] ExpanderPhyStates { get; set; }
    }
}
