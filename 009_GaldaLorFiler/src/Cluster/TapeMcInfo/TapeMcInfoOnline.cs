/*
 * Request body for bringing a media changer online, written as tape-mc-info-online. Its type
 * argument ties the call to TapeMcInfoOnlineResult. Device id, device name and node name are all
 * optional strings; any left null is omitted from the XML.
 */
namespace GaldaLor.Filer.Cluster.TapeMcInfo {
using global::System;
using global::System.Collections.Generic;
using global::System.Xml.Serialization;
using global::System.ComponentModel;

/// <summary>
/// 
/// Bring a media changer online
/// 
/// </summary>
[XmlRoot("tape-mc-info-online")]
public class TapeMcInfoOnline : GaldaLor.NaApi<TapeMcInfoOnlineResult> {
    
    /// <summary>
    /// Nothing here makes DeviceId or DeviceName required, or keeps them from both being set.
    /// </summary>
    [XmlElement("device-id")]
    public string DeviceId {
        get {
            return this.DeviceIdField;
        }
        set {
            this.DeviceIdField = value;
        }
    }
    private string DeviceIdField;
    
    [XmlElement("device-name")]
    public string DeviceName {
        get {
            return this.DeviceNameField;
        }
        set {
            this.DeviceNameField = value;
        }
    }
    private string DeviceNameField;
    
    [XmlElement("node-name")]
    public string NodeName {
        get {
            return this.NodeNameField;
        }
        set {
            this.NodeNameField = value;
        }
    }
    private string NodeNameField;
}
}
