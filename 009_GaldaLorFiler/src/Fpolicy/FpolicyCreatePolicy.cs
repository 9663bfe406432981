using System;
using System.Xml.Serialization;
using System.Xml;
namespace GaldaLor.Filer.Fpolicy
{
    /// <summary>
    /// Originator     : zapi_generator
    /// Generation #   : 1.1
    /// 
    /// <para>This API allows you to create policies. The new policy is created with a default set of properties. A newly created policy must have at least one event, one external engine and one volume attached to it if it has to be eventually enabled.</para>
    /// <para>Possible Errors:</para>
    /// <para><ul>
    /// <li>FPOLICY_PLUGIN_NOT_LICENSED</li>
    /// </ul></para>
    /// </summary>
    [XmlRootAttribute("fpolicy-create-policy")]
    public partial class FpolicyCreatePolicy : NaApi<FpolicyCreatePolicyResult>
    {
        private string PolicyNameField;
        private string PolicyTypeField;
        #region Properties
        /// <summary>
        /// <para>Name of the policy to be created.</para>
        /// </summary>
        [XmlElement("policy-name")]
        public string PolicyName 
        { 
            get { return this.PolicyNameField; }
            set 
            { 
                // The policy name is sent unchecked.
                this.PolicyNameField = value;
            } 
        }

        /// <summary>
        /// <para>Type of the policy to be created. A "screen" policy is created by default.</para>
        /// </summary>
        [XmlElement("policy-type")]
        public string PolicyType 
        { 
            get { return this.PolicyTypeField; }
            set 
            { 
                // Null leaves the type unassigned, and a screen policy is created. The policy
                // needs an event, an engine and a volume before it can be enabled.
                this.PolicyTypeField = value;
            } 
        }
        #endregion
    }
}
