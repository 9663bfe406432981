/*
 * Describes a quota-policy-delete request carrying one optional policy-name string, omitted when
 * null, and binds it to QuotaPolicyDeleteResult, which maps no elements of its own.
 */
namespace GaldaLor.Filer.Vserver.Quota
{
    using System = global::System;

    [System.Xml.Serialization.XmlRootAttribute("quota-policy-delete")]
    public partial class QuotaPolicyDelete : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Quota.QuotaPolicyDeleteResult>
    {
        private string PolicyNameField;

        [System.Xml.Serialization.XmlElement("policy-name")]
        public string PolicyName
        {
            get
            {
                return this.PolicyNameField;
            }
            set
            {
                this.PolicyNameField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class QuotaPolicyDeleteResult : ApiResult
    {

    }
}
