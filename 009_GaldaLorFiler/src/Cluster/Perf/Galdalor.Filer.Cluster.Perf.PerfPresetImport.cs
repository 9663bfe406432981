/*
 * Request to import a performance preset from a source URI, with optional credentials, comment and
 * privilege; the result type has no fields. ExpirationLength is an int rather than a long. It and
 * IsArchiveEnabled are sent only when their Specified flags are true.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Perf {
    [XmlRoot("perf-preset-import")]
    public class PerfPresetImport : NaApi<PerfPresetImportResult> {
        [XmlElement("comment")]
        public string Comment { get; set; }

        [XmlElement("expiration-length")]
        public Nullable<int> ExpirationLength { get; set; }

        [XmlIgnore]
        public bool ExpirationLengthSpecified {
            get { return ExpirationLength != null; }
            // For example, setting ExpirationLengthSpecified = true on a null value sends
            // expiration-length as 0. A value that is already set, such as 30, is kept.
            set { ExpirationLength = value ? ExpirationLength ?? default(int) : (int?)null; }
        }

        [XmlElement("is-archive-enabled")]
        public Nullable<bool> IsArchiveEnabled { get; set; }

        [XmlIgnore]
        public bool IsArchiveEnabledSpecified {
            get { return IsArchiveEnabled != null; }
            set { IsArchiveEnabled = value ? IsArchiveEnabled ?? false : (bool?)null; }
        }

        [XmlElement("preset")]
        public string Preset { get; set; }

        [XmlElement("privilege")]
        public string Privilege { get; set; }

        [XmlElement("source-uri")]
        public string SourceUri { get; set; }

        [XmlElement("uri-password")]
        public string UriPassword { get; set; }

        [XmlElement("uri-username")]
        public string UriUsername { get; set; }
    }

    [XmlRoot("results")]
    public class PerfPresetImportResult : ApiResult {}
}
