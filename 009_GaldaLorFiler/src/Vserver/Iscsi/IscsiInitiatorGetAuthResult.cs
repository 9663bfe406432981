using GaldaLor.Filer.Vserver.Iscsi;

namespace GaldaLor.Filer.Vserver.Iscsi {
	using System = global::System;
	/// <summary>
	/// Construct an instance of this class to use as the results of IscsiInitiatorGetAuth.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("results")]
	public partial class IscsiInitiatorGetAuthResult : GaldaLor.ApiResult {
        private string AuthChapPolicyField;
        private string AuthTypeField;
        private string OutboundUserNameField;
        private string UserNameField;
        /// <summary>
        /// 
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("auth-chap-policy")]
        public string AuthChapPolicy { 
            // The CHAP policy as a raw string. No fixed set of values is enforced here.
            get { return AuthChapPolicyField; }
            set { AuthChapPolicyField = value; }
        }


        /// <summary>
        /// 
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("auth-type")]
        public string AuthType { 
            // The authentication type as a raw string, so compare it as text.
            get { return AuthTypeField; }
            set { AuthTypeField = value; }
        }


        /// <summary>
        /// 
        ///                                 Returned only if CHAP is configured.
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("outbound-user-name")]
        public string OutboundUserName { 
            // Present only when CHAP is configured, so expect null otherwise rather than an empty
            // name.
            get { return OutboundUserNameField; }
            set { OutboundUserNameField = value; }
        }


        /// <summary>
        /// 
        ///                                 Returned only if CHAP is configured.
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("user-name")]
        public string UserName { 
            // The same rule applies as for OutboundUserName: it is returned only when CHAP is
            // configured.
            get { return UserNameField; }
            set { UserNameField = value; }
        }

	}
}
