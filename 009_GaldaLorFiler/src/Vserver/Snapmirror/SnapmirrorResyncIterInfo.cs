using System;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Snapmirror {

///<summary>
///Information about the Snapmirror relationship for which an resync operation
///succeeded or failed.
///</summary>
[XmlRoot("snapmirror-resync-iter-info")]
public partial class SnapmirrorResyncIterInfo : NaSerializable  {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobidSpecified;
        /// <summary>
    /// Error code.
    /// </summary>

    [XmlElement("error-code")]
    public Nullable<long> ErrorCode {
        // There is one entry per relationship. Status gives the outcome, and the error fields
        // carry details of a failed resync.
        get {
            return this.ErrorCodeField;
        }
        set {
            this.ErrorCodeField = value;
            // Assigning the property sets ErrorCodeSpecified, which XmlSerializer checks before
            // writing the element. Assigning null still sets it.
            ErrorCodeSpecified = true;
        }
    }

    private Nullable<long> ErrorCodeField;

    /// <summary>
    /// Error message.
    /// </summary>

    [XmlElement("error-message")]
    public string ErrorMessage {
        get {
            return this.ErrorMessageField;
        }
        set {
            this.ErrorMessageField = value;
        }
    }

    private string ErrorMessageField;

    /// <summary>
    /// Job Id associated with the resync operation.
    /// </summary>

    [XmlElement("jobid")]
    public Nullable<decimal> Jobid {
        // The job id is decimal rather than long, so ids beyond the long range still parse. It
        // stays null when the element is absent.
        get {
            return this.JobidField;
        }
        set {
            this.JobidField = value;
            JobidSpecified = true;
        }
    }

    private Nullable<decimal> JobidField;

    /// <summary>
    /// Id of the operation.
    /// </summary>

    [XmlElement("result-operation-id")]
    public string ResultOperationId {
        get {
            return this.ResultOperationIdField;
        }
        set {
            this.ResultOperationIdField = value;
        }
    }

    private string ResultOperationIdField;

    /// <summary>
    /// Key to identify the SnapMirror relationship.
    /// </summary>

    [XmlElement("snapmirror-key")]
    public SnapmirrorInfo SnapmirrorKey {
        // Names which SnapMirror relationship this entry reports on.
        get {
            return this.SnapmirrorKeyField;
        }
        set {
            this.SnapmirrorKeyField = value;
        }
    }

    private SnapmirrorInfo SnapmirrorKeyField;

    /// <summary>
    /// Status of the resync operation.
    /// </summary>

    [XmlElement("status")]
    public string Status {
        get {
            return this.StatusField;
        }
        set {
            this.StatusField = value;
        }
    }

    private string StatusField;
}
}
