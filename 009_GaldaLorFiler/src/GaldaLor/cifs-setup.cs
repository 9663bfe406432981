/*
 * Maps the cifs-setup request: nine string properties, each serialized as its own element and
 * omitted when null. Its reply type, CifsSetupResult, declares no members of its own, so
 * everything it carries comes from ApiResult. None of the properties has a Specified flag; being
 * non-null is the only thing that decides what is sent.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor
{
	namespace Filer
	{
	    namespace Cifs
	    {
	        [XmlRoot("cifs-setup")]
	        public class CifsSetup : NaApi<CifsSetupResult>
	        {
	    		/// <summary>
	    		/// AuthType and SecurityStyle are free strings. Nothing here limits them to
	    		/// particular values.
	    		/// </summary>
	    		[XmlElement("auth-type")]
	    		public string AuthType
	    		{
	    			get { return _authType; }
	    			set
                    { 
                        _authType = value; 
                    }
                }
                private string _authType;

                [XmlElement("domain-name")]
	    		public string DomainName
	    		{
	    			get { return _domainName; }
	    			set
                    { 
                        _domainName = value; 
                    }
                }
                private string _domainName;

                [XmlElement("login-password")]
	    		public string LoginPassword
	    		{
	    			get { return _loginPassword; }
	    			set
                    { 
                        _loginPassword = value; 
                    }
                }
                private string _loginPassword;

                [XmlElement("login-user")]
	    		public string LoginUser
	    		{
	    			get { return _loginUser; }
	    			set
                    { 
                        _loginUser = value; 
                    }
                }
                private string _loginUser;

                [XmlElement("ou-name")]
	    		public string OuName
	    		{
	    			get { return _ouName; }
	    			set
                    { 
                        _ouName = value; 
                    }
                }
                private string _ouName;

                /// <summary>
                /// PdcIpAddress is a plain string; no address parsing or format check happens
                /// before it is written.
                /// </summary>
                [XmlElement("pdc-ip-address")]
	    		public string PdcIpAddress
	    		{
	    			get { return _pdcIpAddress; }
	    			set
                    { 
                        _pdcIpAddress = value; 
                    }
                }
                private string _pdcIpAddress;

                [XmlElement("security-style")]
	    		public string SecurityStyle
	    		{
	    			get { return _securityStyle; }
	    			set
                    { 
                        _securityStyle = value; 
                    }
                }
                private string _securityStyle;

                /// <summary>
                /// ServerName and SiteName, like the other members, are sent exactly as assigned,
                /// with no trimming.
                /// </summary>
                [XmlElement("server-name")]
	    		public string ServerName
	    		{
	    			get { return _serverName; }
	    			set
                    { 
                        _serverName = value; 
                    }
                }
                private string _serverName;

                [XmlElement("site-name")]
	    		public string SiteName
	    		{
	    			get { return _siteName; }
	    			set
                    { 
                        _siteName = value; 
                    }
                }
                private string _siteName;

			    public CifsSetup() : base() { }
			}
			#region Result
			/// <summary>
			/// CifsSetupResult declares nothing itself, so a reply's content is visible only
			/// through the members inherited from ApiResult.
			/// </summary>
			[XmlRoot("results")]
			public class CifsSetupResult : ApiResult {}
			#endregion
	    }
	}
}
