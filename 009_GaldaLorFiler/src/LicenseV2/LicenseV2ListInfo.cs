using System.Collections.Generic;
using System.Xml.Serialization;
namespace GaldaLor.Filer.LicenseV2
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// <para>List the installed licenses.</para>
    /// <para>Possible Errors:</para>
    /// <para><ul>
    /// <li>EINVALIDINPUTERROR</li>
    /// <li>EAUTHZFAILURE</li>
    /// </ul></para>
    /// </summary>
    [XmlRootAttribute("license-v2-list-info")]
    public class LicenseV2ListInfo : NaApi<LicenseV2ListInfoResult>
    {
    }
}
