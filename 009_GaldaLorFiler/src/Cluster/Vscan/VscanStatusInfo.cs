/*
 * Reports whether virus scanning is switched on for one vserver, as vscan-status-info.
 * IsVscanEnabled is a nullable bool whose setter raises IsVscanEnabledSpecified. When the element
 * is absent, the value stays null with the flag false rather than reading as false.
 */
namespace GaldaLor.Filer.Cluster.Vscan {
using global::System;
using global::System.Collections.Generic;
using global::System.Xml.Serialization;
using global::System.ComponentModel;

[XmlRoot("vscan-status-info")]
public class VscanStatusInfo : GaldaLor.NaSerializable {
    
    [XmlElement("is-vscan-enabled")]
    public bool? IsVscanEnabled {
        get {
            return this.IsVscanEnabledField;
        }
        set {
            this.IsVscanEnabledField = value;
            this.IsVscanEnabledSpecified = true;
        }
    }
    private bool? IsVscanEnabledField;
    [XmlIgnore]
    public bool IsVscanEnabledSpecified;
    
    [XmlElement("vserver")]
    public string Vserver {
        get {
            return this.VserverField;
        }
        set {
            this.VserverField = value;
        }
    }
    private string VserverField;
}
}
