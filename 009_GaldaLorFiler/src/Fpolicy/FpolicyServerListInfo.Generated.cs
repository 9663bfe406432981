/*
 * Maps the fpolicy-server-list-info request, which names one policy, and its result, which lists
 * ServerInfo entries.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Fpolicy
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("fpolicy-server-list-info")]
    public partial class FpolicyServerListInfo : NaApi<FpolicyServerListInfoResult>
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
    
    ///<summary>
    ///  The result of executing fpolicy-server-list-info
    ///</summary>
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class FpolicyServerListInfoResult : GaldaLor.ApiResult
    {
        /// <summary>
        /// This is read from a servers wrapper element, and each server-info child becomes one
        /// array item, so two server-info children give a two-element array. If the wrapper is
        /// missing the property stays null; an empty wrapper gives an empty array.
        /// </summary>
        private ServerInfo[] ServersField;
        [System.Xml.Serialization.XmlArrayItem("server-info")]
        [System.Xml.Serialization.XmlArray("servers")]
        public ServerInfo[] Servers
        {
            get
            {
                return this.ServersField;
            }
            set
            {
                this.ServersField = value;
            }
        }
    }
}

#pragma warning restore 1591
