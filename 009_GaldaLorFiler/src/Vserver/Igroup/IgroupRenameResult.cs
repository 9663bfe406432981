/*
 * Empty response type for igroup-rename, adding no members to ApiResult.
 */
namespace GaldaLor.Filer.Vserver.Igroup;

using global::System.Xml.Serialization;
using global::GaldaLor;

[XmlRoot("results")]
// ReSharper disable RedundantNameQualifier
public class IgroupRenameResult : global::GaldaLor.ApiResult
{
}
