/*
 * Holds one metrocluster node's identity, partner and DR state as XML elements. The same class
 * serves as the query template, the desired-attributes template and each returned record of
 * MetroclusterNodeGetIter. Strings serialize directly through auto-properties. The eight nullable
 * value members instead use a private backing field plus a public XmlIgnore flag, so XmlSerializer
 * writes them only after a setter has run or the flag has been set by hand.
 */
using GaldaLor;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Metrocluster {
[XmlRoot("metrocluster-node-info")]
public partial class MetroclusterNodeInfo: NaSerializable {
/// <summary>
/// Every backing field below pairs with the Specified flag declared after it. Only the matching
/// property setter writes both, so the two change together unless the flag is assigned directly.
/// </summary>
private bool? AutomaticUsoField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AutomaticUsoSpecified;
private long? DrAuxiliarySystemidField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DrAuxiliarySystemidSpecified;
private long? DrGroupIdField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DrGroupIdSpecified;
/// <summary>
/// Uses decimal rather than a binary floating type, so a value such as 1.5 in the XML text
/// round-trips exactly.
/// </summary>
private decimal? DrOperationDurationField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DrOperationDurationSpecified;
private long? DrPartnerSystemidField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DrPartnerSystemidSpecified;
private bool? ForceNodeObjectLimitField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceNodeObjectLimitSpecified;
private long? HaPartnerSystemidField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HaPartnerSystemidSpecified;
private long? NodeSystemidField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NodeSystemidSpecified;
/// <summary>
/// String members carry no Specified flag. XmlSerializer omits a null string, so an unset string
/// leaves no element in a query or desired-attributes template.
/// </summary>
[XmlElement("additional-configuration-info")]
public string AdditionalConfigurationInfo {
    get; set; }
[XmlElement("automatic-uso")]
public bool? AutomaticUso {
    get { return AutomaticUsoField; }
    set {
        // Assigning false still raises AutomaticUsoSpecified, so an explicit false is sent, unlike
        // a property that was never touched.
        AutomaticUsoField = value;
        AutomaticUsoSpecified = true;
    }
}
[XmlElement("cluster-name")]
public string ClusterName {
    get; set; }
[XmlElement("configuration-state")]
public string ConfigurationState {
    get; set; }
[XmlElement("dr-auxiliary-cluster-uuid")]
public string DrAuxiliaryClusterUuid {
    get; set; }
[XmlElement("dr-auxiliary-partner-node-name")]
public string DrAuxiliaryPartnerNodeName {
    get; set; }
[XmlElement("dr-auxiliary-partner-uuid")]
public string DrAuxiliaryPartnerUuid {
    get; set; }
[XmlElement("dr-auxiliary-systemid")]
public long? DrAuxiliarySystemid {
    get { return DrAuxiliarySystemidField; }
    set {
        // Writing the field and the flag together keeps a value set in code from being silently
        // dropped at serialization. The same pattern repeats for each systemid and id below.
        DrAuxiliarySystemidField = value;
        DrAuxiliarySystemidSpecified = true;
    }
}
[XmlElement("dr-cluster-name")]
public string DrClusterName {
    get; set; }
[XmlElement("dr-group-id")]
public long? DrGroupId {
    get { return DrGroupIdField; }
    set {
        DrGroupIdField = value;
        DrGroupIdSpecified = true;
    }
}
[XmlElement("dr-mirroring-state")]
public string DrMirroringState {
    get; set; }
[XmlElement("dr-operation-duration")]
public decimal? DrOperationDuration {
    get { return DrOperationDurationField; }
    set {
        // The flag is raised even for null. Resetting the property to null afterwards therefore
        // leaves DrOperationDurationSpecified true.
        DrOperationDurationField = value;
        DrOperationDurationSpecified = true;
    }
}
[XmlElement("dr-operation-state")]
public string DrOperationState {
    get; set; }
[XmlElement("dr-partner-cluster-uuid")]
public string DrPartnerClusterUuid {
    get; set; }
[XmlElement("dr-partner-node-name")]
public string DrPartnerNodeName {
    get; set; }
[XmlElement("dr-partner-systemid")]
public long? DrPartnerSystemid {
    get { return DrPartnerSystemidField; }
    set {
        DrPartnerSystemidField = value;
        DrPartnerSystemidSpecified = true;
    }
}
[XmlElement("dr-partner-uuid")]
public string DrPartnerUuid {
    get; set; }
[XmlElement("force-node-object-limit")]
public bool? ForceNodeObjectLimit {
    get { return ForceNodeObjectLimitField; }
    set {
        // As with the other flagged members, only clearing ForceNodeObjectLimitSpecified by hand
        // returns the element to the unsent state.
        ForceNodeObjectLimitField = value;
        ForceNodeObjectLimitSpecified = true;
    }
}
[XmlElement("ha-partner-cluster-uuid")]
public string HaPartnerClusterUuid {
    get; set; }
[XmlElement("ha-partner-node-name")]
public string HaPartnerNodeName {
    get; set; }
[XmlElement("ha-partner-systemid")]
public long? HaPartnerSystemid {
    get { return HaPartnerSystemidField; }
    set {
        HaPartnerSystemidField = value;
        HaPartnerSystemidSpecified = true;
    }
}
[XmlElement("ha-partner-uuid")]
public string HaPartnerUuid {
    get; set; }
[XmlElement("node-cluster-uuid")]
public string NodeClusterUuid {
    get; set; }
[XmlElement("node-name")]
public string NodeName {
    get; set; }
[XmlElement("node-systemid")]
public long? NodeSystemid {
    get { return NodeSystemidField; }
    set {
        // NodeSystemid is a long, the same width as the DR and HA systemid members, so values can
        // be compared across them without conversion.
        NodeSystemidField = value;
        NodeSystemidSpecified = true;
    }
}
[XmlElement("node-uuid")]
public string NodeUuid {
    get; set; }
}
}
