namespace GaldaLor.Filer.Vserver.Ldap
{
    using global::System.Xml.Serialization;


    [XmlRoot("ldap-config")]
    public partial class LdapConfig : NaSerializable
    {
        private bool? ClientEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ClientEnabledSpecified;
        /// <summary>
        /// <para>Name of the LDAP client configuration.</para>
        /// </summary>
        [XmlElement("client-config")]
        public string ClientConfig { get; set; }

        /// <summary>
        /// <para>is LDAP client enabled for the vserver?</para>
        /// </summary>
        [XmlElement("client-enabled")]
        public bool? ClientEnabled
        {
            get { return ClientEnabledField; }
            set
            {
                ClientEnabledField = value;
                // The flag is raised on every assignment, including null. ClientConfig and Vserver
                // are strings with no flag, left out of the XML when null.
                ClientEnabledSpecified = true;
            }
        }

        /// <summary>
        /// <para>Vserver to which the ldap client configuration belongs to.</para>
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver { get; set; }
    }
}
