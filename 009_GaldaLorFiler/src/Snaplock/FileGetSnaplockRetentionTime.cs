/*
 * Request serialized as file-get-snaplock-retention-time with a single path element; its reply
 * type is FileGetSnaplockRetentionTimeResult.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snaplock
{
    [XmlRoot(Namespace="", IsNullable=false, ElementName="file-get-snaplock-retention-time")]
    [Serializable()]
    public class FileGetSnaplockRetentionTime :
        GaldaLor.NaApi<GaldaLor.Filer.Snaplock.FileGetSnaplockRetentionTimeResult>
    {
        [XmlElement("path")]
        public string Path { get; set; }
    }
}
