namespace GaldaLor.Filer.Vfiler {
    using global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Represents the nis-info element, which extends NaSerialziable.
    /// </summary>
    [XmlRoot("nis-info")]
    public partial class NisInfo : NaSerializable {
        private String NisDomainNameField;
        private ServerAddress[] NisServersField;

        /// <summary>
        /// Initializes a new instance of the NisInfo class.
        /// </summary>
        public NisInfo() {
        }

        /// <summary>
        /// Gets or sets the nis-domain-name value for this nis-info.
        /// </summary>
        [XmlElement("nis-domain-name")]
        public String NisDomainName {
            get { return NisDomainNameField; }
            set { this.NisDomainNameField = value; }
        }
        /// <summary>
        /// Gets or sets the nis-servers value for this nis-info.
        /// </summary>
        [XmlArray("nis-servers")]
        [XmlArrayItem("server-address")]
        public ServerAddress[] NisServers {
            // The array is wrapped in one nis-servers element with a server-address element per
            // entry. A null array leaves the wrapper out, while an empty array writes it with no
            // children.
            get { return NisServersField; }
            set { this.NisServersField = value; }
        }
    }
}
