using System.Xml.Serialization;
using System.Xml;
namespace GaldaLor.Filer.Net
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// <para>Delete a VLAN interface</para>
    /// <para>Possible Errors:</para>
    /// <para><ul>
    /// <li>NOTFOUND_ENTRY</li>
    /// </ul></para>
    /// </summary>
    [XmlRootAttribute("net-vlan-delete")]
    public partial class NetVlanDelete : NaApi<NetVlanDeleteResult>
    {
        private VlanInfo VlanInfoField;
        #region Properties
        /// <summary>
        /// <para>VLAN info to delete</para>
        /// </summary>
        [XmlElement("vlan-info")]
        public VlanInfo VlanInfo 
        { 
            get { return this.VlanInfoField; }
            set 
            { 
                // The whole VLAN description to delete is nested here. Null sends no vlan-info.
                this.VlanInfoField = value;
            } 
        }
        #endregion
    }
}
