using System.Xml.Serialization;

namespace GaldaLor.Filer.Fpolicy
{
    /// <summary>
    /// Retrieves the secondary server information.
    /// <para>
    /// Scope
    /// System </para>
    /// </summary>
    [XmlRoot("fpolicy-get-secondary-servers-info")]
    public partial class FpolicyGetSecondaryServersInfo : NaApi<FpolicyGetSecondaryServersInfoResult>
    {
        private string PolicyNameField;
        /// <summary>
        /// <para>Policy name</para>
        /// </summary>
        [XmlElement("policy-name")]
        public string PolicyName
        {
            // This selects the policy whose secondary servers are returned as an array in the
            // reply.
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
