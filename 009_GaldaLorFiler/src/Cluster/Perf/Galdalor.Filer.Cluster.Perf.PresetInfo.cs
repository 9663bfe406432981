/*
 * Describes a performance preset as a preset-info record. It holds naming fields, privilege and
 * uuid as strings, plus expiration settings, a generation id, and archive and read-only switches.
 * Most numeric and bool values are nullable and guarded by Specified flags, so unset ones stay out
 * of the XML.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Perf {
    [XmlRoot("preset-info")]
    public class PresetInfo : NaSerializable {
        [XmlElement("comment")]
        public string Comment { get; set; }

        /// <summary>
        /// This plain int has no Specified flag and cannot be null, so it is always serialized. It
        /// is written as 0 when never assigned, and it stays 0 when the element is missing on read.
        /// </summary>
        [XmlElement("expiration-end-date")]
        public int ExpirationEndDate { get; set; }

        [XmlElement("expiration-length")]
        public Nullable<int> ExpirationLength { get; set; }

        [XmlIgnore]
        public bool ExpirationLengthSpecified {
            get { return ExpirationLength != null; }
            set { ExpirationLength = value ? ExpirationLength ?? default(int) : (int?)null; }
        }

        [XmlElement("generation-id")]
        public Nullable<long> GenerationId { get; set; }

        [XmlIgnore]
        public bool GenerationIdSpecified {
            get { return GenerationId != null; }
            // Setting this true on a null id stores 0; setting it false clears the id.
            set { GenerationId = value ? GenerationId ?? default(long) : (long?)null; }
        }

        [XmlElement("is-archive-enabled")]
        public Nullable<bool> IsArchiveEnabled { get; set; }

        [XmlIgnore]
        public bool IsArchiveEnabledSpecified {
            get { return IsArchiveEnabled != null; }
            set { IsArchiveEnabled = value ? IsArchiveEnabled ?? false : (bool?)null; }
        }

        [XmlElement("is-read-only")]
        public Nullable<bool> IsReadOnly { get; set; }

        [XmlIgnore]
        public bool IsReadOnlySpecified {
            get { return IsReadOnly != null; }
            set { IsReadOnly = value ? IsReadOnly ?? false : (bool?)null; }
        }

        [XmlElement("new-name")]
        public string NewName { get; set; }

        [XmlElement("preset")]
        public string Preset { get; set; }

        [XmlElement("privilege")]
        public string Privilege { get; set; }

        [XmlElement("uuid")]
        public string Uuid { get; set; }
    }
}
