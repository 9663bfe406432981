using System;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Snapshot {

///<summary>
///Request to restore a file based on a consistent point in time from a Snapshot copy.
///</summary>
[XmlRoot("snapshot-partial-restore-file")]
public class SnapshotPartialRestoreFile : NaApi<SnapshotPartialRestoreFileResult>  {
        /// <summary>
    /// Number of bytes to restore.
    /// </summary>

    [XmlElement("byte-count")]
    public Nullable<long> ByteCount {
        // StartByte and ByteCount together pick the range to restore. For example, StartByte 4096
        // with ByteCount 8192 covers bytes 4096 through 12287 of the file.
        get {
            return this.ByteCountField;
        }
        set {
            // This class is not partial, and its setters raise no Specified flag, so a null value
            // is left to the serializer's default handling of nullable elements.
            this.ByteCountField = value;
        }
    }

    private Nullable<long> ByteCountField;

    /// <summary>
    /// Volume relative path for the containing file you want to restore.
    /// </summary>

    [XmlElement("path")]
    public string Path {
        // Path is relative to Volume, not a full namespace path.
        get {
            return this.PathField;
        }
        set {
            this.PathField = value;
        }
    }

    private string PathField;

    /// <summary>
    /// Name of the Snapshot copy.
    /// </summary>

    [XmlElement("snapshot")]
    public string Snapshot {
        get {
            return this.SnapshotField;
        }
        set {
            this.SnapshotField = value;
        }
    }

    private string SnapshotField;

    /// <summary>
    /// Identifier of the Snapshot copy.
    /// </summary>

    [XmlElement("snapshot-instance-uuid")]
    public string SnapshotInstanceUuid {
        get {
            return this.SnapshotInstanceUuidField;
        }
        set {
            this.SnapshotInstanceUuidField = value;
        }
    }

    private string SnapshotInstanceUuidField;

    /// <summary>
    /// Byte offset in the given file at which the restore should start.
    /// </summary>

    [XmlElement("start-byte")]
    public Nullable<long> StartByte {
        get {
            return this.StartByteField;
        }
        set {
            this.StartByteField = value;
        }
    }

    private Nullable<long> StartByteField;

    /// <summary>
    /// Name of the volume on which the file resides.
    /// </summary>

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
}

///<summary>
///Result of API call.
///</summary>
[XmlRoot("results")]
public class SnapshotPartialRestoreFileResult : ApiResult {
}
}
