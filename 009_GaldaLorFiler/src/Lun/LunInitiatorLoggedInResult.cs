using System;
using System.Xml.Serialization;
using System.Xml;
namespace GaldaLor.Filer.Lun
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class LunInitiatorLoggedInResult : ApiResult
    {
        private global::System.Nullable<bool> IsLoggedInField;
        #region Properties
        /// <summary>
        /// <para>Indicates whether the initiator or igroup is logged onto a LUN when
        /// true. </para>
        /// </summary>
        [XmlElement("is-logged-in")]
        public global::System.Nullable<bool> IsLoggedIn 
        { 
            get { return this.IsLoggedInField; }
            set 
            { 
                // Null means no is-logged-in element was read, which is not the same as false.
                this.IsLoggedInField = value;
            } 
        }
        #endregion
    }
}
