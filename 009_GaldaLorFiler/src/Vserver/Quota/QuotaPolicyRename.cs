/*
 * Describes the quota-policy-rename request as an XML-serializable object. The generic base
 * argument pairs it with QuotaPolicyRenameResult, whose root element is results and which declares
 * no members of its own, so a reply carries nothing beyond what ApiResult maps.
 */
using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Quota
{
    [XmlRoot("quota-policy-rename")]
    public partial class QuotaPolicyRename : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Quota.QuotaPolicyRenameResult>
    {
        /// <summary>
        /// These backing fields hold the three strings as they are set. None of them has a
        /// Specified flag, so XmlSerializer leaves an element out whenever its field is null.
        /// </summary>
        private string NewPolicyNameField;
        private string PolicyNameField;
        private string VserverField;
        /// <summary>
        /// <para>The new name of the quota policy.</para>
        /// </summary>
        
        [XmlElement("new-policy-name")]
        public string NewPolicyName
        {
            get { return this.NewPolicyNameField; }
            set { this.NewPolicyNameField = value; }
        }
        
        /// <summary>
        /// <para>Name of the quota policy.</para>
        /// </summary>
        
        [XmlElement("policy-name")]
        public string PolicyName
        {
            get { return this.PolicyNameField; }
            set { this.PolicyNameField = value; }
        }
        
        /// <summary>
        /// <para>Vserver name.</para>
        /// </summary>
        
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }
    [XmlRoot("results")]
    public partial class QuotaPolicyRenameResult : GaldaLor.ApiResult
    {
    }
}
