namespace GaldaLor.Filer.Cluster.Net {
    using global::System.Xml.Serialization;

    /// <summary>
    /// This type holds DDNS (dynamic DNS service) information.
    ///
    ///
    /// <br />
    /// This is a subset of the objects defined in galdalor.webservices.objectDefinition.net_common.rev3000.objectdefinition, as shown below.
    /// The indentation shows the sub-object hierarchy, and for each object there is a list of the fields belonging
    /// to that object. Each object in the hierarchy is a complex type definition that has been included in this file.
    /// (All of the objects may not be shown, and only the fields in this subset of objects are included.) <br/>
    /// <ul>
    /// <li>base object definition (equivalent to extends="galdalor.webservices.objectDefinition:baseObjectDefinition" in base-object-definition.xsd)<br />
    ///     All objects contain two extra fields - instanceId and complexObjectState.
    /// <li>object definition (equivalent to extends="galdalor.webservices.objectDefinition:objectDefinition" in object-definition.xsd)<br />
    ///     All objects contain a XML namespace specifier optional element - xmlns
    /// <li>net-ddns-info<br />
    ///   This type holds DDNS (dynamic DNS service) information.
    ///   <ul>
    ///   <li>domain-name<br />
    ///     The domain name is the zone that will be updated with DDNS. In most common usage the domain name will
    ///     directly match with Vserver's dns domain. It means that if we have Vserver with dns zone
    ///     &quot;xyz.org&quot; dynamic updates will try to update the xyz.org zone. Domain name is able to specify
    ///     also subdomain, so for Vserver zone xyz.org we can set domainname to &quot;dyn.xyz.org&quot; and dynamic
    ///     updates will update only this subdomain.
    ///   <li>is-enabled<br />
    ///     The switch is-enabled indicates if the DDNS functionality is enabled for {vserver-domain-name}.
    ///     <br /> 
    ///       Possible values:
    ///     <ul>
    ///       <li> "true" -         <li> "false" -     </ul>
    ///   <li>ttl<br />
    ///     Specifies the Time To Leave for a DNS query. Value in that parameter is TTL in seconds.
    ///   <li>use-secure<br />
    ///     Value true for that boolean attribute says that secure (GSS_API) dynamic will be used for all dynamic
    ///     updates regarding to that very Vserver.
    ///     <br /> 
    ///       Possible values:
    ///     <ul>
    ///       <li> "true" -         <li> "false" -     </ul>
    ///   <li>vserver-name<br />
    ///     Name of the Vserver.
    ///   </ul>
    /// </ul>
    /// </summary>
    [XmlRootAttribute("net-ddns-info")]
    public partial class NetDdnsInfo : GaldaLor.NaSerializable {
        private string DomainNameField;
        private bool? IsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
        private long TtlField;
        private bool? UseSecureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseSecureSpecified;
        private string VserverNameField;
        /// <summary>
        /// The domain name is the zone that will be updated with DDNS. In most common usage the domain name
        /// will directly match with Vserver's dns domain. It means that if we have Vserver with dns zone
        /// &quot;xyz.org&quot; dynamic updates will try to update the xyz.org zone. Domain name is able to specify
        /// also subdomain, so for Vserver zone xyz.org we can set domainname to &quot;dyn.xyz.org&quot; and dynamic
        /// updates will update only this subdomain.
        /// </summary>
        [XmlElementAttribute("domain-name")]
        public string DomainName {
            // This may be a subdomain of the Vserver zone, for example dyn.xyz.org under xyz.org.
            // In that case only the subdomain receives updates.
            get { return DomainNameField; }
            set { DomainNameField = value; }
        }

        /// <summary>
        /// The switch is-enabled indicates if the DDNS functionality is enabled for {vserver-domain-name}.
        /// </summary>
        [XmlElementAttribute("is-enabled")]
        public bool? IsEnabled {
            // Assigning this, even to false, raises IsEnabledSpecified, so an explicit false is
            // sent.
            get { return IsEnabledField; }
            set { IsEnabledField = value; IsEnabledSpecified = true; }
        }

        /// <summary>
        /// Specifies the Time To Leave for a DNS query. Value in that parameter is TTL in seconds.
        /// </summary>
        [XmlElementAttribute("ttl")]
        public long Ttl {
            // Given in seconds, so 3600 means one hour. This is a plain long with no specified
            // flag, unlike IsEnabled and UseSecure.
            get { return TtlField; }
            set { TtlField = value; }
        }

        /// <summary>
        /// Value true for that boolean attribute says that secure (GSS_API) dynamic will be used for
        /// all dynamic updates regarding to that very Vserver.
        /// </summary>
        [XmlElementAttribute("use-secure")]
        public bool? UseSecure {
            // Assigning this raises UseSecureSpecified. Per the summary, it applies to every
            // dynamic update for this Vserver.
            get { return UseSecureField; }
            set { UseSecureField = value; UseSecureSpecified = true; }
        }

        /// <summary>
        /// Name of the Vserver.
        /// </summary>
        [XmlElementAttribute("vserver-name")]
        public string VserverName {
            // The Vserver these settings belong to. Null omits the element.
            get { return VserverNameField; }
            set { VserverNameField = value; }
        }
    }
}
