/*
 * Receives the results element of a license-v2-list-info call and exposes the installed licenses
 * as an array.
 */
using System.Xml.Serialization;
namespace GaldaLor.Filer.LicenseV2
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class LicenseV2ListInfoResult : ApiResult
    {
        /// <summary>
        /// Filled from the licenses wrapper, one entry per license-v2-info child; stays null if the
        /// wrapper is absent.
        /// </summary>
        private LicenseV2Info[] LicensesField;
        #region Properties
        /// <summary>
        /// <para>The list of license information.</para>
        /// </summary>
        [XmlArray("licenses")]
        [XmlArrayItem("license-v2-info")]
        public LicenseV2Info[] Licenses 
        { 
            get { return this.LicensesField; }
            set 
            { 
                this.LicensesField = value;
            } 
        }
        #endregion
    }
}
