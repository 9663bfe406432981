/*
 * Request model for vscan-on-access-policy-status-modify, serialized under that root and answered
 * by a result type with no members: a policy name and a policy status flag.
 */
namespace GaldaLor.Filer.Vserver.Vscan
{
	using global::System;
	using global::System.IO;
	using global::System.Xml.Serialization;
	using global::System.Xml;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
    
    
    /// <summary>
    ///[ZAPI] vscan-on-access-policy-status-modify API
    /// </summary>
    [XmlRoot("vscan-on-access-policy-status-modify")]
    public partial class VscanOnAccessPolicyStatusModify : NaApi<VscanOnAccessPolicyStatusModifyResult>
    {
        private string PolicyNameField;
        /// <summary>
        /// Nullable bool without a Specified flag, unlike most nullable members here, so no flag
        /// gates this element on write.
        /// </summary>
        private Nullable<bool> PolicyStatusField;

        /// <summary>
        ///Attribute: policy-name
        /// </summary>
        [XmlElement("policy-name")]
        public string PolicyName
        {
            get { return this.PolicyNameField; }
            set { this.PolicyNameField = value; }
        }


        /// <summary>
        ///Attribute: policy-status
        /// </summary>
        [XmlElement("policy-status")]
        public Nullable<bool> PolicyStatus
        {
            get { return this.PolicyStatusField; }
            set { this.PolicyStatusField = value; }
        }


	}


}
