using System.Xml.Serialization;
using System.Xml;
namespace GaldaLor.Filer.Iscsi
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// <para>Obtains the authentication type and username of an initiator's chap credentials</para>
    /// <para>Possible Errors:</para>
    /// <para><ul>
    /// <li>ISCSI_ERROR</li>
    /// <li>ERROR_INITIATOR_NOT_FOUND</li>
    /// </ul></para>
    /// </summary>
    [XmlRootAttribute("iscsi-initiator-get-auth")]
    public partial class IscsiInitiatorGetAuth : NaApi<IscsiInitiatorGetAuthResult>
    {
        private string InitiatorField;
        #region Properties
        /// <summary>
        /// <para>Initiator's name.</para>
        /// </summary>
        [XmlElement("initiator")]
        public string Initiator 
        { 
            get { return this.InitiatorField; }
            set 
            { 
                // The initiator name is sent unchecked. An unknown initiator is reported by the
                // call.
                this.InitiatorField = value;
            } 
        }
        #endregion
    }
}
