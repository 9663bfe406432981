using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageDisk {
/// <summary>
/// Type definition for disk-outage-info.
/// </summary>
[XmlRoot("disk-outage-info")]
public partial class DiskOutageInfo : NaSerializable {
    private bool? IsInFdrField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsInFdrSpecified;
    private string ReasonField;
    /// <summary>
    /// flag indicating disk is in fdr/lm.
    /// </summary>
    [XmlElement("is-in-fdr")]
    public bool? IsInFdr {
        // Three states: null, true and false.
        get { return IsInFdrField; }
        set {
            // Assigning any of them, null included, sets IsInFdrSpecified; nothing here clears it.
            IsInFdrField = value;
            IsInFdrSpecified = true;
        }
    }

    /// <summary>
    /// reason for outage.
    /// </summary>
    [XmlElement("reason")]
    public string Reason {
        get { return ReasonField; }
        set { ReasonField = value; }
    }
}

}
