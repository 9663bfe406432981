using System.Xml.Serialization;
using System.Xml;
namespace GaldaLor.Filer.Quota
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// <para>Turns quotas on for a volume.</para>
    /// <para>Possible Errors:</para>
    /// <para><ul>
    /// <li>ENTRYEXISTS</li>
    /// <li>NONODE</li>
    /// <li>EACCESS</li>
    /// </ul></para>
    /// </summary>
    [XmlRootAttribute("quota-on")]
    public partial class QuotaOn : NaApi<QuotaOnResult>
    {
        private string VolumeField;
        #region Properties
        /// <summary>
        /// <para>The volume on which quotas should be turned on.</para>
        /// </summary>
        [XmlElement("volume")]
        public string Volume 
        { 
            get { return this.VolumeField; }
            set 
            { 
                // The volume name is sent exactly as assigned. A null or empty name is not
                // rejected on the client side.
                this.VolumeField = value;
            } 
        }
        #endregion
    }
}
