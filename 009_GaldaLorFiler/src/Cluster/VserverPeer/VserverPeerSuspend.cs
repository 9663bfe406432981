/*
 * Request to suspend a vserver peer relationship, written as vserver-peer-suspend and typed to
 * VserverPeerSuspendResult. Vserver and PeerVserver name the two sides as strings and are omitted
 * when null. Force is a nullable bool whose setter raises ForceSpecified. By default the force
 * element is left out, and it is written once Force is assigned or the flag is set by hand.
 */
namespace GaldaLor.Filer.Cluster.VserverPeer {
using global::System;
using global::System.Collections.Generic;
using global::System.Xml.Serialization;
using global::System.ComponentModel;

/// <summary>
/// Suspend a vserver peer relationship.
///
/// </summary>
[XmlRoot("vserver-peer-suspend")]
public class VserverPeerSuspend : GaldaLor.NaApi<VserverPeerSuspendResult> {
    
    [XmlElement("force")]
    public bool? Force {
        get {
            return this.ForceField;
        }
        set {
            this.ForceField = value;
            this.ForceSpecified = true;
        }
    }
    private bool? ForceField;
    [XmlIgnore]
    public bool ForceSpecified;
    
    [XmlElement("peer-vserver")]
    public string PeerVserver {
        get {
            return this.PeerVserverField;
        }
        set {
            this.PeerVserverField = value;
        }
    }
    private string PeerVserverField;
    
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
