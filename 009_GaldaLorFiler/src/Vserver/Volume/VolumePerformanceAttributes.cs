/*
 * Maps a volume-performance-attributes element with two strings, three nullable flags and one
 * nullable int. Each nullable member has a Specified field that its setter sets to true and that
 * tells XmlSerializer whether to write the element. The two strings are omitted only when null.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using GaldaLor;
using GaldaLor.Filer;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Fpolicy;
using GaldaLor.Filer.Lun;
using GaldaLor.Filer.Net;
using GaldaLor.Filer.Nfs;
using GaldaLor.Filer.Perf;
using GaldaLor.Filer.Qtree;
using GaldaLor.Filer.Quota;
using GaldaLor.Filer.Snaplock;
using GaldaLor.Filer.Snapmirror;
using GaldaLor.Filer.Snapshot;
using GaldaLor.Filer.System;
using GaldaLor.Filer.Vfiler;
using GaldaLor.Filer.Volume;
using GaldaLor.Filer.Vserver;

namespace GaldaLor.Filer.Vserver.Volume {
    [XmlRoot("volume-performance-attributes")]
    public partial class VolumePerformanceAttributes : NaSerializable {
        /// <summary>
        /// Held as text, not bool: whatever the extent-enabled element contains is kept verbatim,
        /// with no check.
        /// </summary>
        private string ExtentEnabledField;
        private bool? FcDelegsEnabledField;
        /// <summary>
        /// Stays false until FcDelegsEnabled is assigned or read from XML. A caller who resets it
        /// to false drops fc-delegs-enabled from the output while the property still returns its
        /// value.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FcDelegsEnabledSpecified;
        private bool? IsAtimeUpdateEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAtimeUpdateEnabledSpecified;
        /// <summary>
        /// A 32-bit int, so an element value such as 3000000000 is out of range and makes
        /// deserialization of the whole object fail.
        /// </summary>
        private int? MaxWriteAllocBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxWriteAllocBlocksSpecified;
        /// <summary>
        /// Null means unset or absent; false is an explicit value that, once assigned, is written
        /// out.
        /// </summary>
        private bool? MinimalReadAheadField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinimalReadAheadSpecified;
        /// <summary>
        /// Like ExtentEnabled, kept as raw text.
        /// </summary>
        private string ReadReallocField;
        [XmlElement("extent-enabled")]
        public string ExtentEnabled {
            get {
                return ExtentEnabledField;
            }
            set {
                ExtentEnabledField = value;
            }
        }
        [XmlElement("fc-delegs-enabled")]
        public bool? FcDelegsEnabled {
            get {
                return FcDelegsEnabledField;
            }
            set {
                FcDelegsEnabledField = value;
                FcDelegsEnabledSpecified = true;
            }
        }
        [XmlElement("is-atime-update-enabled")]
        public bool? IsAtimeUpdateEnabled {
            get {
                return IsAtimeUpdateEnabledField;
            }
            set {
                IsAtimeUpdateEnabledField = value;
                IsAtimeUpdateEnabledSpecified = true;
            }
        }
        [XmlElement("max-write-alloc-blocks")]
        public int? MaxWriteAllocBlocks {
            get {
                return MaxWriteAllocBlocksField;
            }
            set {
                MaxWriteAllocBlocksField = value;
                MaxWriteAllocBlocksSpecified = true;
            }
        }
        [XmlElement("minimal-read-ahead")]
        public bool? MinimalReadAhead {
            get {
                return MinimalReadAheadField;
            }
            set {
                MinimalReadAheadField = value;
                MinimalReadAheadSpecified = true;
            }
        }
        [XmlElement("read-realloc")]
        public string ReadRealloc {
            get {
                return ReadReallocField;
            }
            set {
                ReadReallocField = value;
            }
        }
    }
}
