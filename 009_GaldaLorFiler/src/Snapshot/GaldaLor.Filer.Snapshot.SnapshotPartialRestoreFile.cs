/*
 * Builds the request for a partial file restore from a snapshot, serialized by XmlSerializer under
 * snapshot-partial-restore-file, with an empty results class as its reply type. Each of the five
 * properties maps to one child element. Strings and nullable numbers left null produce no element,
 * so only what the caller sets is sent. Nothing here checks that path and snapshot are present or
 * that the byte range fits the file.
 */
namespace GaldaLor.Filer.Snapshot {
    using System = global::System;
    using global::System.Xml.Serialization;
    using System;
    using GaldaLor;
    
    
    /// <summary>
    /// <para>Partially restore a snapshot of a file.</para>
    /// <para>Required input: <param name="path">, <param name="snapshot"></para>
    /// <para>Possible input: <param name="byte-count">, <param name="start-byte">, <param name="snapshot-instance-uuid"></para>
    /// </summary>
    [System.Xml.Serialization.XmlRoot("snapshot-partial-restore-file")]
    public partial class SnapshotPartialRestoreFile : GaldaLor.NaApi<GaldaLor.Filer.Snapshot.SnapshotPartialRestoreFileResult> {
        /// <summary>
        /// Byte count and start byte are 64-bit, so an offset past 2 GiB, such as 3,221,225,472 for
        /// 3 GiB, fits without overflow. Either one may be left null on its own.
        /// </summary>
        private global::System.Nullable<long> ByteCountField;
        private string PathField;
        private string SnapshotField;
        private string SnapshotInstanceUuidField;
        private global::System.Nullable<long> StartByteField;
        
        
        /// <summary>
        /// When set, the value is written as plain decimal digits; for example, ByteCount = 4096
        /// becomes a byte-count element holding 4096. Nothing here rejects a zero or negative
        /// value.
        /// </summary>
        [System.Xml.Serialization.XmlElement("byte-count")]
        public System.Nullable<long> ByteCount {
            get {
                return this.ByteCountField;
            }
            set {
                this.ByteCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("snapshot")]
        public string Snapshot {
            get {
                return this.SnapshotField;
            }
            set {
                this.SnapshotField = value;
            }
        }
        
        /// <summary>
        /// Optional text sent as-is. Setting it neither clears nor changes Snapshot, so both
        /// elements may be written.
        /// </summary>
        [System.Xml.Serialization.XmlElement("snapshot-instance-uuid")]
        public string SnapshotInstanceUuid {
            get {
                return this.SnapshotInstanceUuidField;
            }
            set {
                this.SnapshotInstanceUuidField = value;
            }
        }
        
        /// <summary>
        /// There is no companion Specified flag, so leaving the value null is what omits
        /// start-byte. Setting it to 0 writes a start-byte element holding 0.
        /// </summary>
        [System.Xml.Serialization.XmlElement("start-byte")]
        public System.Nullable<long> StartByte {
            get {
                return this.StartByteField;
            }
            set {
                this.StartByteField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class SnapshotPartialRestoreFileResult : GaldaLor.ApiResult {
    }
}
