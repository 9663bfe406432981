/*
 * Empty reply for lun-clone-split-stop, adding no elements to ApiResult.
 */
using GaldaLor.Filer.Lun;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
    [XmlRoot("results")]
    public class LunCloneSplitStopResult : ApiResult
    {
    }
}
