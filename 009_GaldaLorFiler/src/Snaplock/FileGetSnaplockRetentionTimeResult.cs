/*
 * Reply holding one optional retention-time value from the results element, as a decimal that
 * stays null when the element is absent.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snaplock
{
    [XmlRoot(Namespace="", IsNullable=false, ElementName="results")]
    [Serializable()]
    public class FileGetSnaplockRetentionTimeResult : GaldaLor.ApiResult
    {
        [XmlElement("retention-time")]
        public decimal? RetentionTime { get; set; }
    }
}
