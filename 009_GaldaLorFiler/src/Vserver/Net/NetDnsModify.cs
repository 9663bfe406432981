using GaldaLor.Filer.Vserver.Net;

namespace GaldaLor.Filer.Vserver.Net {
	using System = global::System;

	/// <summary>
	/// Class to use for calling NetDnsModify.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("net-dns-modify")]
	public partial class NetDnsModify : GaldaLor.NaApi<NetDnsModifyResult> {
        private global::System.Nullable<int> AttemptsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AttemptsSpecified;
        private string DnsStateField;
        private string[] DomainsField;
        private string[] NameServersField;
        private global::System.Nullable<int> TimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimeoutSpecified;
        /// <summary>
        /// Number of attempts made to a name server.
        ///                         <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("attempts")]
        public System.Nullable<int> Attempts { 
            // Any assignment, null included, sets AttemptsSpecified to true, and nothing here
            // resets it. Build a fresh request when the flag must stay false.
            get { return AttemptsField; }
            set { AttemptsField = value; AttemptsSpecified = true; }
        }


        /// <summary>
        /// State of the DNS client configured on the SVM.
        ///                             <br/>
        /// <br/>
        /// This callflow element is marked optional! The element will be ignored if it is not specified.<br/>
        /// It has a default value of "enabled"<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("dns-state")]
        public string DnsState { 
            // A null value leaves the element out of the request, and the documented default of
            // enabled applies.
            get { return DnsStateField; }
            set { DnsStateField = value; }
        }


        /// <summary>
        /// List of Domain Name Service (DNS) domains.							
        ///                         <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
		[System.Xml.Serialization.XmlArrayItem("string")]
		[System.Xml.Serialization.XmlArray("domains")]
        public string[] Domains { 
            // Each entry becomes its own child element. For example, {"d1","d2"} is written as
            // <domains><string>d1</string><string>d2</string></domains>.
            get { return DomainsField; }
            set { DomainsField = value; }
        }


        /// <summary>
        /// List of name server IP addresses.
        ///                         <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
		[System.Xml.Serialization.XmlArrayItem("ip-address")]
		[System.Xml.Serialization.XmlArray("name-servers")]
        public string[] NameServers { 
            // Each address becomes an ip-address child of name-servers. The strings go out as
            // given, with no address parsing here.
            get { return NameServersField; }
            set { NameServersField = value; }
        }


        /// <summary>
        /// Timeout value (in seconds).
        ///                            <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("timeout")]
        public System.Nullable<int> Timeout { 
            // Seconds. The flag rule is the same as for Attempts: any assignment sets
            // TimeoutSpecified, and it is never cleared here.
            get { return TimeoutField; }
            set { TimeoutField = value; TimeoutSpecified = true; }
        }

	}
}
