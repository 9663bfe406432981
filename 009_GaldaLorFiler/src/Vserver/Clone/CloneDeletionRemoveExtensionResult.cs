/*
 * Reply to removing a clone autodelete extension; no elements declared.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Clone
{
    [XmlRoot("results")]
    public class CloneDeletionRemoveExtensionResult : ApiResult
    {
    }
}
