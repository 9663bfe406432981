namespace GaldaLor.Filer.Snapmirror {
using global::System.Xml.Serialization;
using GaldaLor;

/// <summary>Delete a synchronous SnapMirror connection.</summary>
[XmlRoot("snapmirror-delete-connection")]
public class SnapmirrorDeleteConnection: NaApi<SnapmirrorDeleteConnectionResult> {
    /// <summary>The name of the connection.</summary>
  [XmlElement("connection")]
    public string Connection { get; set; }
}

/// <summary>Result returned by ONTAPI API call snapmirror-delete-connection.</summary>
[XmlRoot("results")]
public class SnapmirrorDeleteConnectionResult: ApiResult {
} }
