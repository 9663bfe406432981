using System.Xml.Serialization;
namespace GaldaLor.Filer.Lun
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// <para>Check for discrepancies in target cfmode configuration and the LUN's ostype setting. This API is deprecated by lun-config-check and will be removed in a future release.</para>
    /// <para>Possible Errors:</para>
    /// <para><ul>
    /// <li>ERRORS.NO_ERROR</li>
    /// <li>ERRORS.WAFL_NO_RESPONSE</li>
    /// <li>ERRORS.WAFL_INTERNAL_ERROR</li>
    /// <li>ERRORS.OBJECT_BUSY</li>
    /// </ul></para>
    /// </summary>
    [XmlRootAttribute("lun-config-check-cfmode-info")]
    public class LunConfigCheckCfmodeInfo : NaApi<LunConfigCheckCfmodeInfoResult>
    {
    }
}
