/*
 * Request serialized as snaplock-log-archive with two optional strings, log-basename and
 * log-volume, each omitted when null; replies map to SnaplockLogArchiveResult.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snaplock
{
    [XmlRoot(Namespace="", IsNullable=false, ElementName="snaplock-log-archive")]
    [Serializable()]
    public class SnaplockLogArchive : GaldaLor.NaApi<GaldaLor.Filer.Snaplock.SnaplockLogArchiveResult>
    {
        [XmlElement("log-basename")]
        public string LogBasename { get; set; }

        [XmlElement("log-volume")]
        public string LogVolume { get; set; }
    }
}
