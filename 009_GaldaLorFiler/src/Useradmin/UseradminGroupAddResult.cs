/*
 * Reply for useradmin-group-add, read from results; it adds no members to ApiResult.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Useradmin
{
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "results")]
    [Serializable]
    public class UseradminGroupAddResult : GaldaLor.ApiResult
    {
    }
}
