namespace GaldaLor.Filer.Cluster.NtpServer {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Reset the NTP server configuration to default.
    ///
    ///
    /// <br />
    /// This is a subset of the objects defined in galdalor.webservices.objectDefinition.ntp_server.rev3000.objectdefinition, as shown below.
    /// The indentation shows the sub-object hierarchy, and for each object there is a list of the fields belonging
    /// to that object. Each object in the hierarchy is a complex type definition that has been included in this file.
    /// (All of the objects may not be shown, and only the fields in this subset of objects are included.) <br/>
    /// <ul>
    /// <li>base object definition (equivalent to extends="galdalor.webservices.objectDefinition:baseObjectDefinition" in base-object-definition.xsd)<br />
    ///     All objects contain two extra fields - instanceId and complexObjectState.
    /// <li>object definition (equivalent to extends="galdalor.webservices.objectDefinition:objectDefinition" in object-definition.xsd)<br />
    ///     All objects contain a XML namespace specifier optional element - xmlns
    /// </ul>
    /// </summary>
    [XmlRootAttribute("ntp-server-reset")]
    public partial class NtpServerReset : GaldaLor.NaApi<GaldaLor.Filer.Cluster.NtpServer.NtpServerResetResult> {
        private bool? UsePublicField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UsePublicSpecified;
        /// <summary>
        /// Use NTP servers in the public domain, instead of the default NTP server list. Default: false.
        /// </summary>
        [XmlElementAttribute("use-public")]
        public bool? UsePublic {
            get { return UsePublicField; }
            // If UsePublic is never assigned, the element is left out and the stated default of
            // false applies. Assigning false, or even null, still raises UsePublicSpecified and
            // sends the element explicitly.
            set { UsePublicField = value; UsePublicSpecified = true; }
        }
    }
}
