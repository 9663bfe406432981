using GaldaLor.Filer.Vserver.Fcp;

namespace GaldaLor.Filer.Vserver.Fcp {
	using System = global::System;
	/// <summary>
	/// Construct an instance of this class to use as an input object to FcpAliasGetIterAPI.
	/// Alias list.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("aliases-info")]
	public partial class AliasesInfo : GaldaLor.NaSerializable {
        private string AliasesAliasField;
        private string AliasesWwpnField;
        private string VserverField;
        /// <summary>
        /// FCP Alias name. This is deprecated.<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("aliases-alias")]
        public string AliasesAlias { 
            // AliasesAlias is deprecated, while AliasesWwpn and Vserver are not.
            get { return AliasesAliasField; }
            set { AliasesAliasField = value; }
        }


        /// <summary>
        /// World Wide Port Name<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("aliases-wwpn")]
        public string AliasesWwpn { 
            // The World Wide Port Name as a raw string. No format check is made here.
            get { return AliasesWwpnField; }
            set { AliasesWwpnField = value; }
        }


        /// <summary>
        /// Vserver name<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("vserver")]
        public string Vserver { 
            get { return VserverField; }
            set { VserverField = value; }
        }
	}
}
