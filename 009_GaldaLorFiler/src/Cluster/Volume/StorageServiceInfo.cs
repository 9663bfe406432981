namespace GaldaLor.Filer.Cluster.Volume {
using global::System;
using global::System.Collections.Generic;
using global::System.Xml.Serialization;
using global::System.ComponentModel;

/// <summary>
/// Storage service information.
/// Storage service is the kind of service that can be provided by underlying infrastructure (such as disks, aggregates, volumes LUNs etc). The service can be related to storage like SAS and SATA, tiering service, snapshot automation service,  
/// In this case, only the tiering service is being applied.
/// </summary>
[XmlRoot("storage-service-info")]
public class StorageServiceInfo : GaldaLor.NaSerializable {
    
    /// <summary>
    /// Unlike StorageServiceId, ConstituentGroupId is nullable with a Specified flag, so an absent
    /// element stays distinguishable from 0.
    /// </summary>
    [XmlElement("constituent-group-id")]
    public long? ConstituentGroupId {
        get {
            return this.ConstituentGroupIdField;
        }
        set {
            this.ConstituentGroupIdField = value;
            this.ConstituentGroupIdSpecified = true;
        }
    }
    private long? ConstituentGroupIdField;
    [XmlIgnore]
    public bool ConstituentGroupIdSpecified;
    
    [XmlElement("storage-service")]
    public string StorageService {
        get {
            return this.StorageServiceField;
        }
        set {
            this.StorageServiceField = value;
        }
    }
    private string StorageServiceField;
    
    /// <summary>
    /// StorageServiceId is a plain long, always serialized and defaulting to 0. After reading, a 0
    /// cannot be told apart from a missing storage-service-id element.
    /// </summary>
    [XmlElement("storage-service-id")]
    public long StorageServiceId {
        get {
            return this.StorageServiceIdField;
        }
        set {
            this.StorageServiceIdField = value;
        }
    }
    private long StorageServiceIdField;
    
    [XmlElement("storage-service-type")]
    public string StorageServiceType {
        get {
            return this.StorageServiceTypeField;
        }
        set {
            this.StorageServiceTypeField = value;
        }
    }
    private string StorageServiceTypeField;
    
    [XmlElement("volume")]
    public string Volume {
        get {
            return this.VolumeField;
        }
        set {
            this.VolumeField = value;
        }
    }
    private string VolumeField;
    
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
