using System.Xml.Serialization;
namespace GaldaLor.Filer.Iscsi
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// <para>Possible Errors:</para>
    /// <para><ul>
    /// <li>ISCSI_ERROR</li>
    /// </ul></para>
    /// </summary>
    [XmlRootAttribute("iscsi-reset-stats")]
    public class IscsiResetStats : NaApi<IscsiResetStatsResult>
    {
    }
}
