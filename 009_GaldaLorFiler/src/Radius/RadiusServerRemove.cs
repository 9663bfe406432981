namespace GaldaLor.Filer.Radius {
    using global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Represents the radius-server-remove element, which extends NaApi.
    /// </summary>
    [XmlRoot("radius-server-remove")]
    public partial class RadiusServerRemove : NaApi<RadiusServerRemoveResult> {
        private Nullable<Int32> PortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PortSpecified;
        private String RadiusIpAddrField;

        /// <summary>
        /// Initializes a new instance of the RadiusServerRemove class.
        /// </summary>
        public RadiusServerRemove() {
        }

        /// <summary>
        /// Gets or sets the port value for this radius-server-remove.
        /// </summary>
        [XmlElement("port")]
        public Nullable<Int32> Port {
            // Int32. A port value outside the Int32 range fails when read.
            get { return PortField; }
            set {
                // Any assignment, null included, sets the Specified flag for port. The setter
                // never clears it.
                this.PortField = value;
                PortSpecified = true;
            }
        }
        /// <summary>
        /// Gets or sets the radius-ip-addr value for this radius-server-remove.
        /// </summary>
        [XmlElement("radius-ip-addr")]
        public String RadiusIpAddr {
            // The server address is sent as text and is not parsed or validated here.
            get { return RadiusIpAddrField; }
            set { this.RadiusIpAddrField = value; }
        }
    }

    /// <summary>
    /// Represents the radius-server-remove results element, which extends ApiResult.
    /// </summary>
    [XmlRoot("results")]
    public class RadiusServerRemoveResult : ApiResult {

        /// <summary>
        /// Initializes a new instance of the RadiusServerRemoveResult class.
        /// </summary>
        public RadiusServerRemoveResult() {
        }
    }
}
