/*
 * Maps the fpolicy-set-secondary-servers request, which names a policy and supplies its secondary
 * servers. It is bound to a result type that declares no members in this file.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Fpolicy
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("fpolicy-set-secondary-servers")]
    public partial class FpolicySetSecondaryServers : NaApi<FpolicySetSecondaryServersResult>
    {
        private string PolicyNameField;
        /// <summary>
        /// This is written as a secondary-servers wrapper holding one secondary-server-info element
        /// per array entry. A null array omits the wrapper, while an empty array writes the wrapper
        /// with no children.
        /// </summary>
        private SecondaryServerInfo[] SecondaryServersField;
        [global::System.Xml.Serialization.XmlElement("policy-name")]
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
        
        [System.Xml.Serialization.XmlArrayItem("secondary-server-info")]
        [System.Xml.Serialization.XmlArray("secondary-servers")]
        public SecondaryServerInfo[] SecondaryServers
        {
            get
            {
                return this.SecondaryServersField;
            }
            set
            {
                this.SecondaryServersField = value;
            }
        }
	}
    
    ///<summary>
    ///  The result of executing fpolicy-set-secondary-servers
    ///</summary>
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class FpolicySetSecondaryServersResult : GaldaLor.ApiResult
    {
    }
}

#pragma warning restore 1591
