/*
 * Reply for snapvault-secondary-modify-configuration, read from results; it adds no members to
 * ApiResult.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapvault
{
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "results")]
    [Serializable]
    public class SnapvaultSecondaryModifyConfigurationResult : GaldaLor.ApiResult
    {
    }
}
