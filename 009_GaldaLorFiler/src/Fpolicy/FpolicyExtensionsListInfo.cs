using System.Xml.Serialization;

namespace GaldaLor.Filer.Fpolicy
{
    /// <summary>
    /// Retrieves the configured exclude/include list of extensions.
    /// <para>
    /// Scope
    /// System </para>
    /// </summary>
    [XmlRoot("fpolicy-extensions-list-info")]
    public partial class FpolicyExtensionsListInfo : NaApi<FpolicyExtensionsListInfoResult>
    {
        private string PolicyNameField;
        /// <summary>
        /// <para>Policy name</para>
        /// </summary>
        [XmlElement("policy-name")]
        public string PolicyName
        {
            // This names the policy whose exclude and include extension lists come back.
            get
            {
                return PolicyNameField;
            }
            set
            {
                PolicyNameField = value;
            }
        }
    }
}
