using GaldaLor.Filer.Vserver.Kerberos;

namespace GaldaLor.Filer.Vserver.Kerberos {
	using System = global::System;

	/// <summary>
	/// Class to use for calling KerberosConfigModify.
	/// The "kerberos-config-modify" API modifies kerberos configuration on a specified
	/// logical interface.
	/// An Admin SVM should be created before invoking this API.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("kerberos-config-modify")]
	public partial class KerberosConfigModify : GaldaLor.NaApi<KerberosConfigModifyResult> {
        private string AdminPasswordField;
        private string AdminUserNameField;
        private global::System.Nullable<bool> ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private string InterfaceNameField;
        private global::System.Nullable<bool> IsKerberosEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsKerberosEnabledSpecified;
        private string KeytabUriField;
        private string OrganizationalUnitField;
        private string ServicePrincipalNameField;
        /// <summary>
        /// Password of the administrative user.
        /// <br/>
        /// This element is required only when enabling kerberos.<br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("admin-password")]
        public string AdminPassword { 
            // Required together with AdminUserName, but only when IsKerberosEnabled is true. When
            // disabling, it can stay null and is then left out of the request.
            get { return AdminPasswordField; }
            set { AdminPasswordField = value; }
        }


        /// <summary>
        /// Administrative user for creating the kerberos account.
        /// <br/>
        /// This element is required only when enabling kerberos.<br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("admin-user-name")]
        public string AdminUserName { 
            // This account creates the Kerberos account. Pair it with AdminPassword when enabling.
            get { return AdminUserNameField; }
            set { AdminUserNameField = value; }
        }


        /// <summary>
        /// Force modify kerberos configuration.
        ///                             Only used while enabling kerberos.
        ///                             <br/>
        /// <br/>
        /// This callflow element is marked optional! The element will be ignored if it is not specified.<br/>
        /// It has a default value of "false"<br/>
        /// <br/>
        /// This callflow element is not nillable<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("force")]
        public System.Nullable<bool> Force { 
            // Force only acts while enabling. Any assignment sets ForceSpecified, and the element
            // is not nillable, so assign true or false, never null.
            get { return ForceField; }
            set { ForceField = value; ForceSpecified = true; }
        }


        /// <summary>
        /// Logical interface name.
        ///                             <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("interface-name")]
        public string InterfaceName { 
            get { return InterfaceNameField; }
            set { InterfaceNameField = value; }
        }


        /// <summary>
        /// Specifies if kerberos should be enabled or disabled.
        /// <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
        /// <br/>
        /// This callflow element is not nillable<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("is-kerberos-enabled")]
        public System.Nullable<bool> IsKerberosEnabled { 
            // This decides enable versus disable, and with it whether the admin credentials and
            // Force matter. It is not nillable, so assign a value rather than null.
            get { return IsKerberosEnabledField; }
            set { IsKerberosEnabledField = value; IsKerberosEnabledSpecified = true; }
        }


        /// <summary>
        /// URI to an external keytab file. This will be downloaded and appended
        ///                             to the system-generated SPN keytab. The supported URI format is "http://."<br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("keytab-uri")]
        public string KeytabUri { 
            // The keytab at this URI is appended to the system-generated SPN keytab, not
            // substituted for it. Only the http form is supported.
            get { return KeytabUriField; }
            set { KeytabUriField = value; }
        }


        /// <summary>
        /// The organizational unit must contain the computer account distinguished
        ///                             name to which the client will authenticate.
        ///                             <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("organizational-unit")]
        public string OrganizationalUnit { 
            // This must be the organizational unit that holds the computer account the client
            // authenticates to.
            get { return OrganizationalUnitField; }
            set { OrganizationalUnitField = value; }
        }


        /// <summary>
        /// Service name to be used with http/CIFS protocol.
        ///                             <br/>
        /// <br/>
        /// This callflow element is marked optional!<br/>
		/// </summary>		
        [System.Xml.Serialization.XmlElement("service-principal-name")]
        public string ServicePrincipalName { 
            // The service principal used with the http/CIFS protocol.
            get { return ServicePrincipalNameField; }
            set { ServicePrincipalNameField = value; }
        }

	}
}
