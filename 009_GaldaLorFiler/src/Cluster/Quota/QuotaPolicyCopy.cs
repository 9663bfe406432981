namespace GaldaLor.Filer.Cluster.Quota
{
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Creates a copy of the existing quota policy.
    /// </summary>
    [XmlRootAttribute("quota-policy-copy")]
    public partial class QuotaPolicyCopy : NaApi<GaldaLor.Filer.Cluster.Quota.QuotaPolicyCopyResult>
    {
        private global::System.String NewPolicyNameField;
        private global::System.String PolicyNameField;
        private global::System.String VserverField;
        /// <summary>
        /// New quota policy name
        /// </summary>
        [XmlElement("new-policy-name")]
        public System.String NewPolicyName
        {
            // Both policy names are given relative to the single Vserver element. Nothing here
            // checks that the two names differ.
            get { return this.NewPolicyNameField; }
            set { this.NewPolicyNameField = value; }
        }

        /// <summary>
        /// Current quota policy name
        /// </summary>
        [XmlElement("policy-name")]
        public System.String PolicyName
        {
            get { return this.PolicyNameField; }
            set { this.PolicyNameField = value; }
        }

        /// <summary>
        /// Vserver name
        /// </summary>
        [XmlElement("vserver")]
        public System.String Vserver
        {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }

        /// <summary>
        /// Public parameterless constructor needed by XmlSerializer.
        /// </summary>
        public QuotaPolicyCopy()
        {
        }
    }

    /// <summary>
    /// Results for "quota-policy-copy".
    /// </summary>
    [XmlRootAttribute("results")]
    public class QuotaPolicyCopyResult : ApiResult
    {

        /// <summary>
        /// This result maps no elements of its own beyond ApiResult.
        /// </summary>
        public QuotaPolicyCopyResult()
        {
        }
    }
}
