namespace GaldaLor.Filer.Cluster.Vserver {
using global::System;
using global::System.Collections.Generic;
using global::System.Xml.Serialization;
using global::System.ComponentModel;

/// <summary>
/// Set the admin vserver MOTD message for the cluster or for the given data vserver query.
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
[XmlRoot("vserver-motd-modify-iter")]
public class VserverMotdModifyIter : GaldaLor.NaApi<VserverMotdModifyIterResult> {
    
    /// <summary>
    /// Each nullable option below is sent only while its Specified field is true. An untouched
    /// option therefore falls back to the server default given in the summary, such as
    /// continue-on-failure true. Assigning null still sets Specified.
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
    
    [XmlElement("is-cluster-message-enabled")]
    public bool? IsClusterMessageEnabled {
        get {
            return this.IsClusterMessageEnabledField;
        }
        set {
            this.IsClusterMessageEnabledField = value;
            this.IsClusterMessageEnabledSpecified = true;
        }
    }
    private bool? IsClusterMessageEnabledField;
    [XmlIgnore]
    public bool IsClusterMessageEnabledSpecified;
    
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
    /// MaxRecords bounds how many instances one call handles. A result that carries a NextTag means
    /// more instances remain.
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
    
    [XmlElement("message")]
    public string Message {
        get {
            return this.MessageField;
        }
        set {
            this.MessageField = value;
        }
    }
    private string MessageField;
    
    /// <summary>
    /// Query selects the vservers to modify. When it is null, the query element is omitted from the
    /// request.
    /// </summary>
    [XmlElement("query")]
    public VserverMotdInfo Query {
        get {
            return this.QueryField;
        }
        set {
            this.QueryField = value;
        }
    }
    private VserverMotdInfo QueryField;
    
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
    /// Leave Tag null on the first call. To resume, copy NextTag from the previous
    /// VserverMotdModifyIterResult here and send the same query.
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
