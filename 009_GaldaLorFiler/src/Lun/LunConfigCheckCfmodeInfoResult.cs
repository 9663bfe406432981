using System.Collections.Generic;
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
    public partial class LunConfigCheckCfmodeInfoResult : ApiResult
    {
        private string FcpCfmodeField;
        private InvalidCfmodeSettingInfo InvalidCfmodeSettingsField;
        private InvalidOstypeCfmodeSettingInfo[] InvalidOstypeCfmodeSettingsField;
        private InvalidUsePartnerCfmodeSettingInfo[] InvalidUsePartnerCfmodeSettingsField;
        private InvalidUsePartnerOstypeSettingInfo[] InvalidUsePartnerOstypeSettingsField;
        #region Properties
        /// <summary>
        /// <para>FCP cfmode setting on target. Value will be one of partner,standby,dual_fabric,single_image, or non_cfmode. This element is set only when invalid-cfmode-settings is set to 'true'.</para>
        /// </summary>
        [XmlElement("fcp-cfmode")]
        public string FcpCfmode 
        { 
            get { return this.FcpCfmodeField; }
            set 
            { 
                // Set only when invalid-cfmode-settings is true. Otherwise it stays null.
                this.FcpCfmodeField = value;
            } 
        }

        /// <summary>
        /// <para>Inform if any LUN(s) on the Target has cfmode conflict.</para>
        /// </summary>
        [XmlElement("invalid-cfmode-settings")]
        public InvalidCfmodeSettingInfo InvalidCfmodeSettings 
        { 
            get { return this.InvalidCfmodeSettingsField; }
            set 
            { 
                // A nested object, not a bool. It gates whether FcpCfmode carries a value.
                this.InvalidCfmodeSettingsField = value;
            } 
        }

        /// <summary>
        /// <para>List of LUNs on the Target with invalid ostype cfmode setting.</para>
        /// </summary>
        [XmlArray("invalid-ostype-cfmode-settings")]
        [XmlArrayItem("invalid-ostype-cfmode-setting-info")]
        public InvalidOstypeCfmodeSettingInfo[] InvalidOstypeCfmodeSettings 
        { 
            get { return this.InvalidOstypeCfmodeSettingsField; }
            set 
            { 
                // LUNs on this target whose ostype conflicts with cfmode. The array is null when
                // the element is absent.
                this.InvalidOstypeCfmodeSettingsField = value;
            } 
        }

        /// <summary>
        /// <para>List of LUNs owned by Partner with invalid cfmode setting.</para>
        /// </summary>
        [XmlArray("invalid-use-partner-cfmode-settings")]
        [XmlArrayItem("invalid-use-partner-cfmode-setting-info")]
        public InvalidUsePartnerCfmodeSettingInfo[] InvalidUsePartnerCfmodeSettings 
        { 
            get { return this.InvalidUsePartnerCfmodeSettingsField; }
            set 
            { 
                // LUNs owned by the partner with an invalid cfmode setting.
                this.InvalidUsePartnerCfmodeSettingsField = value;
            } 
        }

        /// <summary>
        /// <para>List of LUNs owned by Partner with invalid ostype cfmode setting.</para>
        /// </summary>
        [XmlArray("invalid-use-partner-ostype-settings")]
        [XmlArrayItem("invalid-use-partner-ostype-setting-info")]
        public InvalidUsePartnerOstypeSettingInfo[] InvalidUsePartnerOstypeSettings 
        { 
            get { return this.InvalidUsePartnerOstypeSettingsField; }
            set 
            { 
                // LUNs owned by the partner with an invalid ostype setting.
                this.InvalidUsePartnerOstypeSettingsField = value;
            } 
        }
        #endregion
    }
}
