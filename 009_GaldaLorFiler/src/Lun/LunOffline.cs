using System.Xml.Serialization;
using System.Xml;
namespace GaldaLor.Filer.Lun
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// <para>Take the specified LUN offline.</para>
    /// <para>Possible Errors:</para>
    /// <para><ul>
    /// <li>EINVALIDINPUTERROR</li>
    /// <li>ERRORS.LUN_DOES_NOT_EXIST</li>
    /// <li>ERRORS.NO_SUCH_LUN</li>
    /// <li>ERRORS.NO_ERROR</li>
    /// <li>ERRORS.LUN_ALREADY_OFFLINE</li>
    /// <li>ERRORS.OBJECT_DOES_NOT_EXIST</li>
    /// <li>STORAGE_QOS.E_STORAGE_QOS_OBJECT_NOT_EXIST</li>
    /// </ul></para>
    /// </summary>
    [XmlRootAttribute("lun-offline")]
    public partial class LunOffline : NaApi<LunOfflineResult>
    {
        private string PathField;
        #region Properties
        /// <summary>
        /// <para>LUN file path.</para>
        /// </summary>
        [XmlElement("path")]
        public string Path 
        { 
            get { return this.PathField; }
            set 
            { 
                // A LUN file path, sent unchecked. A LUN that is already offline is reported by
                // the call.
                this.PathField = value;
            } 
        }
        #endregion
    }
}
