/*
 * Reply to a local group delete; it declares no elements of its own.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Cifs
{
    [XmlRoot("results")]
    public class CifsLocalGroupDeleteResult : ApiResult
    {
    }
}
