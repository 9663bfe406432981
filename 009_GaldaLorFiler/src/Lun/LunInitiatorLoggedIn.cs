using System.Xml.Serialization;
using System.Xml;
namespace GaldaLor.Filer.Lun
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// <para>Returns a boolean that indicates whether the specified igroup or initiator is logged in to a LUN.</para>
    /// <para>Possible Errors:</para>
    /// <para><ul>
    /// <li>ERRORS.NO_ERROR</li>
    /// <li>ERRORS.OBJECT_DESTROYED</li>
    /// <li>ERRORS.WAFL_NO_RESPONSE</li>
    /// <li>ERRORS.WAFL_INTERNAL_ERROR</li>
    /// <li>ERRORS.OBJECT_BUSY</li>
    /// <li>ERRORS.PROTECTED_LABEL_VERSION</li>
    /// <li>ERRORS.INCOMPATIBLE_LABEL_VERSION</li>
    /// <li>EINTERNALERROR</li>
    /// <li>ERRORS.INCONSISTENT_LABELING</li>
    /// </ul></para>
    /// </summary>
    [XmlRootAttribute("lun-initiator-logged-in")]
    public partial class LunInitiatorLoggedIn : NaApi<LunInitiatorLoggedInResult>
    {
        private string InitiatorField;
        #region Properties
        /// <summary>
        /// <para>The local igroup or initiator group name.</para>
        /// </summary>
        [XmlElement("initiator")]
        public string Initiator 
        { 
            get { return this.InitiatorField; }
            set 
            { 
                // Accepts either an igroup name or an initiator name. No check distinguishes the
                // two here.
                this.InitiatorField = value;
            } 
        }
        #endregion
    }
}
