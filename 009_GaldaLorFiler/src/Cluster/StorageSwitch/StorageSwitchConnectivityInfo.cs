using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageSwitch {
/// <summary>
/// Information on connectivity between ports on a switch.
/// </summary>
[XmlRoot("storage-switch-connectivity-info")]
public partial class StorageSwitchConnectivityInfo : NaSerializable {
    private string PeerInfoField;
    private string PeerPortWwnField;
    private string PeerTypeField;
    private string PeerUniqueIdField;
    private string PortModeField;
    private string PortNameField;
    private string PortWwnField;
    /// <summary>
    /// "Other" switches connected to this one: address, module, and
    /// port for IP and NPIV-mode-disabled FC ports.
    /// </summary>
    [XmlElement("peer-info")]
    public string PeerInfo {
        // Kept as the raw text of peer-info; no address, module or port is split out of it in this
        // class.
        get { return PeerInfoField; }
        set { PeerInfoField = value; }
    }

    /// <summary>
    /// The WWN of the peer of the (current) interconnect port
    /// </summary>
    [XmlElement("peer-port-wwn")]
    public string PeerPortWwn {
        // The far end's WWN, not this port's own (see PortWwn); stored as text with no format
        // check.
        get { return PeerPortWwnField; }
        set { PeerPortWwnField = value; }
    }

    /// <summary>
    /// Peer type of the (current) port.  Possible values: "VGBRIDGE",
    /// "VGC", "FAS20@SEP", "FASX5@SEP", "FASX6@SEP", "MSATA-DAMU@SEP",
    /// "MSATA-DC2DM3@SEP", "SOCRATES@SEP", "SONICHU", "P-PAN@SEP",
    /// "SAS-X1614@SEP", "LYDADISKSHELF@SEP", "LYDADISK112SHELF@SEP",
    /// "BRIDGE@SEP", "PALLADIUMSHELF@SEP", "A100SHELF@SEP",
    /// "X1967@SEP", "VENETO@SEP", "VENETO-OM3@SEP", "ORIOLE@SEP",
    /// "ORIOLE-BRIDGE@SEP", "P-PAN-2TB@SEP", "P-PAN-DM3@SEP",
    /// "P-PAN-BRIDGE@SEP", "Y-PAN@SEP", "SAS-X2010@SEP",
    /// "BARRACUDA4-EXT-SATA@SEP", "BARRACUDA6-EXT-SATA@SEP", "MX@SEP",
    /// "MX-4X@SEP", "MX-OCEANUS@SEP", "ORIOLE-BRDG@SEP", "VENETO8@SEP",
    /// "VENETO24@SEP", "OPTERON@SEP", "STARK@SEP", "SAS-X2033@SEP",
    /// "OLYMPUS@SEP", "OLYMPUS-I@SEP", "X1967A@SEP", "PROTEUS-11-FS@SEP",
    /// "PROTEUS-12-FS@SEP", "PROTEUS-11@SEP", "PROTEUS-12@SEP",
    /// "OPTERON-BASIC@SEP", "OPTERON-BASIC-I@SEP", "CLARIION@SEP",
    /// "OLYMPUS-K9@SEP", "BARRACUDA60@SEP", "BARRACUDA120@SEP",
    /// "BARRACUDA180@SEP", "BARRACUDA240@SEP", "PROTEUS3-48-BASEX2@SEP",
    /// "PROTEUS3-48-BASEX4@SEP", "STORK2-48-BASEX2@SEP",
    /// "STORK2-48-BASEX4@SEP", "STORK2-60-BASEX2@SEP",
    /// "STORK2-60-BASEX4@SEP", "STORK2-12-BASEX2@SEP",
    /// "STORK2-12-BASEX4@SEP", "PINTAIL3-12-BASEX2@SEP",
    /// "PINTAIL3-12-BASEX4@SEP", "PROTEUS3-48-FULLX4@SEP",
    /// "PROTEUS3-48-FULLX4@SEP", "PROTEUS3-72@SEP", "STORK2-60@SEP",
    /// "STORK-DE2-60@SEP", "STORK-DE4-60@SEP", "S16-EXT-2TB@SEP",
    /// "STORK2-60-FULLX4@SEP", "STORK2-12-FULLX4@SEP", "STORK2-24@SEP",
    /// "STORK-IOM5@SEP", "TYPHOON-IOM5@SEP", "PINTAIL@SEP",
    /// "STORK2-UNIT-INT@SEP", "STORK2-UNIT-EXT@SEP",
    /// "TYPHOON-IOM5EX@SEP", "STORK2-12-FULLX2@SEP", "STORK-DE60-SLV@SEP",
    /// "TYPHOON-IOM12@SEP", "CHARGER-DE6EX@SEP", "TRITON@SEP",
    /// "PINTAIL4-12-FULLX4@SEP", "CHARGER-DE6@SEP",
    /// "TYPHOON-DE216-IOM12@SEP", "PINTAIL2-4-FULLX4@SEP",
    /// "TYPHOON-IOM16G@SEP", "P-PAN-QSFP@SEP", "CHARGER-IOM15SE@SEP",
    /// "CHARGER-DE6SE@SEP", "PINTAIL3-12-FULLX4@SEP",
    /// "CHARGER-IOM15@SEP", "CHARGER-IOM15EX@SEP", "JAFAR@SEP",
    /// "JAFAR2+SATA@SEP", "NYLON@SEP", "JAFAR-ENCRY@SEP", "SAS-X1966@SEP",
    /// "EZCHIP@SEP", "EZCHIP-COPL-HD@SEP", "JAFAR-4TB@SEP",
    /// "JAFAR-COPL-INT@SEP", "TFE@SEP", "NYLON-SAS3@SEP", "SN1007GYE27@SEP",
    /// "SN1007GYE27-VID@SEP", "SN2630GYH8X21930036@SEP", "STORK-IOM11@SEP",
    /// "TYPHOON-IOM11@SEP", "TYPHOON-DE216-IOM11@SEP",
    /// "TYPHOON-DE216-IOM12-T@SEP", "PARABUFFALO@SEP", "DONN@SEP",
    /// "ROCKS7@SEP", "PONCA@SEP", "ROCKS-DE6-TH@SEP", "TYPHOON-IOM12-T@SEP",
    /// "SN2948GBH9209003@SEP", "SN201709255812089200295@SEP",
    /// "SN20171120051620890028@SEP", "SN20180403044820890013@SEP",
    /// "SN20180501051620930029@SEP", "SN50020170512@SEP",
    /// "SN50020170601@SEP", "SN20180914037020910045@SEP",
    /// "ET0804@SEP", "SN20180726526815P010@SEP",
    /// "ET0031@SEP", "ET0003@SEP", "SN20181029644918NM1005@SEP",
    /// "SN20181029644918NM1007@SEP", "SN20181029644918NM1008@SEP",
    /// "SN201811132624189G9001@SEP", "FN40192518020015N@SEP", "FAS50-SP",
    /// "SN20190312303519AB0043@SEP".
    /// </summary>
    [XmlElement("peer-type")]
    public string PeerType {
        // A plain string, not an enum, so a peer type outside the listed set still deserializes
        // without error.
        get { return PeerTypeField; }
        set { PeerTypeField = value; }
    }

    /// <summary>
    /// Unique identifier of the storage switch
    /// </summary>
    [XmlElement("peer-unique-id")]
    public string PeerUniqueId {
        get { return PeerUniqueIdField; }
        set { PeerUniqueIdField = value; }
    }

    /// <summary>
    /// Current port mode: "I" (initiator), "T" (target), "-" (neither).
    /// </summary>
    [XmlElement("port-mode")]
    public string PortMode {
        // Compare against the single-character codes "I", "T" and "-" exactly; no typed mode is
        // derived here.
        get { return PortModeField; }
        set { PortModeField = value; }
    }

    /// <summary>
    /// Switch port name
    /// </summary>
    [XmlElement("port-name")]
    public string PortName {
        // Free text; nothing here ties it to PortWwn or checks that the two agree.
        get { return PortNameField; }
        set { PortNameField = value; }
    }

    /// <summary>
    /// The world-wide-name of the switch port
    /// </summary>
    [XmlElement("port-wwn")]
    public string PortWwn {
        // This switch port's own WWN, the counterpart of PeerPortWwn on the local side.
        get { return PortWwnField; }
        set { PortWwnField = value; }
    }
}

}
