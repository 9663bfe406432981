using System.Xml.Serialization;
namespace GaldaLor.Filer.Ic
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// <para>Possible Errors:</para>
    /// <para><ul>
    /// <li>NIC_NOT_OWNED</li>
    /// <li>INCORRECT_FOR_HA_PAIR</li>
    /// <li>PERSISTENT_CONFIG_RESET_FAILURE</li>
    /// <li>ERRORS.WAFL_NO_RESPONSE</li>
    /// <li>ERRORS.WAFL_INTERNAL_ERROR</li>
    /// <li>ERRORS.OBJECT_BUSY</li>
    /// </ul></para>
    /// </summary>
    [XmlRootAttribute("ic-reset-nic")]
    public class IcResetNic : NaApi<IcResetNicResult>
    {
    }
}
