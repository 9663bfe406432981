/*
 * Reply to the iterated MOTD modify call, read from a results element. It holds success and
 * failure lists of per-record results, their counts, and a next tag. The counts are separate
 * members taken from the reply, not from the lengths of the arrays.
 */
namespace GaldaLor.Filer.Cluster.Vserver {
using global::System;
using global::System.Collections.Generic;
using global::System.Xml.Serialization;
using global::System.ComponentModel;

[XmlRoot("results")]
public class VserverMotdModifyIterResult : GaldaLor.ApiResult {
    
    /// <summary>
    /// Each failed record is one vserver-motd-modify-iter-info item. A null array means the reply
    /// had no failure-list element.
    /// </summary>
    [XmlArray("failure-list")]
    [XmlArrayItem("vserver-motd-modify-iter-info")]
    public VserverMotdModifyIterInfo[] FailureList {
        get {
            return this.FailureListField;
        }
        set {
            this.FailureListField = value;
        }
    }
    private VserverMotdModifyIterInfo[] FailureListField;
    
    /// <summary>
    /// NextTag is copied from next-tag as a string and is null when the reply has none.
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
    /// Both counts are long? with flags, so a missing count reads as null with its flag false, not
    /// as zero.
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
    
    [XmlArray("success-list")]
    [XmlArrayItem("vserver-motd-modify-iter-info")]
    public VserverMotdModifyIterInfo[] SuccessList {
        get {
            return this.SuccessListField;
        }
        set {
            this.SuccessListField = value;
        }
    }
    private VserverMotdModifyIterInfo[] SuccessListField;
}
}
