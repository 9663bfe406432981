/*
 * Reply for snapmirror-delete-schedule, read from results; it adds no members to ApiResult.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapmirror
{
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "results")]
    [Serializable]
    public class SnapmirrorDeleteScheduleResult : GaldaLor.ApiResult
    {
    }
}
