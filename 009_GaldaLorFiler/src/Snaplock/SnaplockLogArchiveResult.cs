/*
 * Reply for snaplock-log-archive, read from results; it adds no members to ApiResult.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snaplock
{
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "results")]
    [Serializable]
    public class SnaplockLogArchiveResult : GaldaLor.ApiResult
    {
    }
}
