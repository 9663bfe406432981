/*
 * Request with no members of its own, rooted at iscsi-isns-stop.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Iscsi
{
    [XmlRoot("iscsi-isns-stop")] 
    public class IscsiIsnsStop : NaApi<IscsiIsnsStopResult>
    { 
    }
}
