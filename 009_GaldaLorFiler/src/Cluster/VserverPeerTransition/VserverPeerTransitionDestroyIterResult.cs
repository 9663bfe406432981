/*
 * Reply to the iterated peer-transition destroy call, read from a results element. It holds arrays
 * of per-record successes and failures, counts of each, and a next tag. Counts and arrays are read
 * independently, so NumFailed need not equal FailureList length, for example when no list was
 * returned.
 */
namespace GaldaLor.Filer.Cluster.VserverPeerTransition {
using global::System;
using global::System.Collections.Generic;
using global::System.Xml.Serialization;
using global::System.ComponentModel;

[XmlRoot("results")]
public class VserverPeerTransitionDestroyIterResult : GaldaLor.ApiResult {
    
    /// <summary>
    /// Each failure is one vserver-peer-transition-destroy-iter-info item under failure-list. The
    /// array is null if that element is absent.
    /// </summary>
    [XmlArray("failure-list")]
    [XmlArrayItem("vserver-peer-transition-destroy-iter-info")]
    public VserverPeerTransitionDestroyIterInfo[] FailureList {
        get {
            return this.FailureListField;
        }
        set {
            this.FailureListField = value;
        }
    }
    private VserverPeerTransitionDestroyIterInfo[] FailureListField;
    
    /// <summary>
    /// NextTag is a plain string taken from next-tag and is null when the reply carries none.
    /// </summary>
    [XmlElement("next-tag")]
    public string NextTag {
        get {
            return this.NextTagField;
        }
        set {
            this.NextTagField = value;
        }
    }
    private string NextTagField;
    
    /// <summary>
    /// The counts are long? with Specified flags, so an absent count stays null with its flag false
    /// instead of reading as zero.
    /// </summary>
    [XmlElement("num-failed")]
    public long? NumFailed {
        get {
            return this.NumFailedField;
        }
        set {
            this.NumFailedField = value;
            this.NumFailedSpecified = true;
        }
    }
    private long? NumFailedField;
    [XmlIgnore]
    public bool NumFailedSpecified;
    
    [XmlElement("num-succeeded")]
    public long? NumSucceeded {
        get {
            return this.NumSucceededField;
        }
        set {
            this.NumSucceededField = value;
            this.NumSucceededSpecified = true;
        }
    }
    private long? NumSucceededField;
    [XmlIgnore]
    public bool NumSucceededSpecified;
    
    /// <summary>
    /// The success list mirrors the failure list and uses the same item element name.
    /// </summary>
    [XmlArray("success-list")]
    [XmlArrayItem("vserver-peer-transition-destroy-iter-info")]
    public VserverPeerTransitionDestroyIterInfo[] SuccessList {
        get {
            return this.SuccessListField;
        }
        set {
            this.SuccessListField = value;
        }
    }
    private VserverPeerTransitionDestroyIterInfo[] SuccessListField;
}
}
