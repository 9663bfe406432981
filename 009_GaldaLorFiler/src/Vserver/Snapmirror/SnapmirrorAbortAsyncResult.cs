namespace GaldaLor.Filer.Vserver.Snapmirror {
using global::System.Xml.Serialization;

/// <summary>
/// Action to interrupt a currently transferring baseline transfer or incremental update operation. A slightly slower version of this API that stops at the point when Snapmirror is done using the base Snapshot copy.
/// This API can also be used to remove the checkpoint information associated with a SnapMirror relationship. If the checkpoint information is not cleared during an abort, the next update for that relationship will continue from where the copying was aborted by using the preserved Snapshot copies as a reference. Specifying clear-checkpoint is equivalent to the -clear-checkpoint option to the snapmirror abort command.
/// This API is not supported on federated clusters. In pre-8.2 releases before a fully-federated cluster is formed, the system is running in a transition state and this API will interpret the specified destination-location or source-location as a 7-Mode endpoint instead of a Cluster-Mode endpoint.
/// This API is not supported on SVM DR relationships.
/// </summary>
[XmlRootAttribute("results")]
public partial class SnapmirrorAbortAsyncResult : GaldaLor.ApiResult {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;

    /// <summary>
    /// If this call is unsuccessful with a undefined error code, this element will contain the error number. This field is omitted if there are no errors.
    /// </summary>
    [XmlElement("result-error-code")]
    public long? ResultErrorCode {
        // Filled only for failures that have no defined error code. It stays null when the element
        // is absent, since the specified flag is raised only when this setter runs.
        get { return this.ResultErrorCodeField; }
        set {
            this.ResultErrorCodeField = value;
            this.ResultErrorCodeSpecified = true;
        }
    }
    private long? ResultErrorCodeField;

    /// <summary>
    /// If this call is unsuccessful, this element contains the reason for error. This field is omitted while returning from consoleCli.
    /// </summary>
    [XmlElement("result-error-message")]
    public string ResultErrorMessage {
        // Absent when the answer comes from consoleCli, so a null message alone does not mean the
        // call succeeded.
        get { return this.ResultErrorMessageField; }
        set { this.ResultErrorMessageField = value; }
    }
    private string ResultErrorMessageField;

    /// <summary>
    /// This is the job ID of the scheduled job. If this call could not schedule the operation, this element will be zero and an error will be returned.
    /// </summary>
    [XmlElement("result-jobid")]
    public decimal? ResultJobid {
        // Zero means the job could not be scheduled and an error comes with it. Test for zero, not
        // only for null; for example, 0 paired with status failed.
        get { return this.ResultJobidField; }
        set {
            this.ResultJobidField = value;
            this.ResultJobidSpecified = true;
        }
    }
    private decimal? ResultJobidField;

    /// <summary>
    /// This is the job ID of the scheduled job. If this call could not schedule the operation, this element will be zero and an error will be returned.
    /// </summary>
    [XmlElement("result-operation-id")]
    public string ResultOperationId {
        // Carries a job identity in string form. No numeric conversion to the job ID happens here.
        get { return this.ResultOperationIdField; }
        set { this.ResultOperationIdField = value; }
    }
    private string ResultOperationIdField;

    /// <summary>
    /// Either passed, failed or inprogress.
    /// </summary>
    [XmlElement("result-status")]
    public string ResultStatus {
        // Expected values are passed, failed or inprogress. Being a plain string, any other text
        // is stored as received without error.
        get { return this.ResultStatusField; }
        set { this.ResultStatusField = value; }
    }
    private string ResultStatusField;

}
}
