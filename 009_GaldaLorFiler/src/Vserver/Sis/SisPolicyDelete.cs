/*
 * Models the sis-policy-delete request, whose only element is policy-name, and binds it to
 * SisPolicyDeleteResult, an empty results root.
 */
using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Sis
{
    [XmlRoot("sis-policy-delete")]
    public partial class SisPolicyDelete : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Sis.SisPolicyDeleteResult>
    {
        /// <summary>
        /// If this is left null, the policy-name element is left out of the serialized request.
        /// </summary>
        private string PolicyNameField;
        /// <summary>
        /// <para>Name of the deduplication policy associated with the
        /// Vserver.</para>
        /// </summary>
        
        [XmlElement("policy-name")]
        public string PolicyName
        {
            get { return this.PolicyNameField; }
            set { this.PolicyNameField = value; }
        }
    }
    [XmlRoot("results")]
    public partial class SisPolicyDeleteResult : GaldaLor.ApiResult
    {
    }
}
