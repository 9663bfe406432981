using System;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Snapmirror {

///<summary>
///Information about the Snapmirror relationship for which the abort operation either
///succeeded or failed.
///</summary>
[XmlRoot("snapmirror-abort-iter-info")]
public partial class SnapmirrorAbortIterInfo : NaSerializable  {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        /// <summary>
    /// Error code.
    /// </summary>

    [XmlElement("error-code")]
    public Nullable<long> ErrorCode {
        // There is one entry per relationship whose abort succeeded or failed. The error fields
        // describe a failure.
        get {
            return this.ErrorCodeField;
        }
        set {
            this.ErrorCodeField = value;
            // Assigning the property sets ErrorCodeSpecified, null included, so XmlSerializer
            // writes the element.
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
    /// Identifies the SnapMirror relationship.
    /// </summary>

    [XmlElement("snapmirror-key")]
    public SnapmirrorInfo SnapmirrorKey {
        // Names which relationship this abort entry refers to.
        get {
            return this.SnapmirrorKeyField;
        }
        set {
            this.SnapmirrorKeyField = value;
        }
    }

    private SnapmirrorInfo SnapmirrorKeyField;
}
}
