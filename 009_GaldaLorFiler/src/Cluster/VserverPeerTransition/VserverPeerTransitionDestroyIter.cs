namespace GaldaLor.Filer.Cluster.VserverPeerTransition {
using global::System;
using global::System.Collections.Generic;
using global::System.Xml.Serialization;
using global::System.ComponentModel;

/// <summary>
/// Destroy the vserver-peer-transition iter object with the attributes provided.
///
/// 
/// Attributes:
///
///     max-failure-count: Maximum number of instance operation failures to allow before aborting iteration. The default value is 0.
///     max-records: Maximum number of API requests to invoke in the foreach-start-max-instance element
///     return-failure-list: Whether to return a failure-list in the output -- defaults to false if ALL command attributes are unset, otherwise defaults to true
///     return-success-list: Whether to return a success-list in the output -- defaults to false if ALL command attributes are unset, otherwise defaults to true
///     continue-on-failure: Whether to continue on failure if a failure occurs. The default value is 'true'.
///
/// </summary>
[XmlRoot("vserver-peer-transition-destroy-iter")]
public class VserverPeerTransitionDestroyIter : GaldaLor.NaApi<VserverPeerTransitionDestroyIterResult> {
    
    /// <summary>
    /// Options left unassigned are omitted, so the server defaults in the summary apply. Assigning
    /// any value, including null, sets the matching Specified flag.
    /// </summary>
    [XmlElement("continue-on-failure")]
    public bool? ContinueOnFailure {
        get {
            return this.ContinueOnFailureField;
        }
        set {
            this.ContinueOnFailureField = value;
            this.ContinueOnFailureSpecified = true;
        }
    }
    private bool? ContinueOnFailureField;
    [XmlIgnore]
    public bool ContinueOnFailureSpecified;
    
    [XmlElement("max-failure-count")]
    public long? MaxFailureCount {
        get {
            return this.MaxFailureCountField;
        }
        set {
            this.MaxFailureCountField = value;
            this.MaxFailureCountSpecified = true;
        }
    }
    private long? MaxFailureCountField;
    [XmlIgnore]
    public bool MaxFailureCountSpecified;
    
    /// <summary>
    /// MaxRecords limits how many instances one call handles. Any that remain are reported through
    /// NextTag in the result.
    /// </summary>
    [XmlElement("max-records")]
    public long? MaxRecords {
        get {
            return this.MaxRecordsField;
        }
        set {
            this.MaxRecordsField = value;
            this.MaxRecordsSpecified = true;
        }
    }
    private long? MaxRecordsField;
    [XmlIgnore]
    public bool MaxRecordsSpecified;
    
    /// <summary>
    /// Query selects the records the iteration acts on. A null Query is left out of the request.
    /// </summary>
    [XmlElement("query")]
    public VserverPeerTransitionInfo Query {
        get {
            return this.QueryField;
        }
        set {
            this.QueryField = value;
        }
    }
    private VserverPeerTransitionInfo QueryField;
    
    [XmlElement("return-failure-list")]
    public bool? ReturnFailureList {
        get {
            return this.ReturnFailureListField;
        }
        set {
            this.ReturnFailureListField = value;
            this.ReturnFailureListSpecified = true;
        }
    }
    private bool? ReturnFailureListField;
    [XmlIgnore]
    public bool ReturnFailureListSpecified;
    
    [XmlElement("return-success-list")]
    public bool? ReturnSuccessList {
        get {
            return this.ReturnSuccessListField;
        }
        set {
            this.ReturnSuccessListField = value;
            this.ReturnSuccessListSpecified = true;
        }
    }
    private bool? ReturnSuccessListField;
    [XmlIgnore]
    public bool ReturnSuccessListSpecified;
    
    /// <summary>
    /// On a follow-up call, Tag takes the NextTag of the prior result. Leave it null on the first
    /// call.
    /// </summary>
    [XmlElement("tag")]
    public string Tag {
        get {
            return this.TagField;
        }
        set {
            this.TagField = value;
        }
    }
    private string TagField;
}
}
