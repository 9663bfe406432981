using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Nis {

    //##########################################################################
    /// <summary>
    /// Modifies or enables/disables the local NIS configuration.
    /// </summary>
    ///
    [XmlRoot("nis-modify")]
    public partial class NisModify :  NaApi<GaldaLor.Filer.Vserver.Nis.NisModifyResult> {
        private bool? IsActiveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsActiveSpecified;
        private string NisDomainField;
        private string[] NisServersField;
        /// <summary>
        ///Whether to enable or disable the client's NIS configuration.
        ///</summary>
        [XmlElement("is-active")]
        public bool? IsActive {
            get {return this.IsActiveField;}
            // Any assignment, including null, marks IsActiveSpecified.
            set { this.IsActiveField = value; IsActiveSpecified=true;}
        }

        /// <summary>
        ///The domain name.
        ///Default: To 'nisclient', so that 'nis-get-active-status' can be used
        ///to get the current NIS status.
        ///</summary>
        ///
        [XmlElement("nis-domain")]
        public string NisDomain {
            get {return this.NisDomainField;}
            // Defaults to 'nisclient', which lets nis-get-active-status report the current NIS
            // status.
            set { this.NisDomainField = value; }
        }

        /// <summary>
        ///The NIS servers to be bound to.
        ///The default is to switch to using the default security repository for
        ///this Vserver volume/LUN.<br>
        ///This can be given either as IP address or as hostname. If a hostname
        ///is provided, it will be resolved into an IP address.
        ///</summary>
        ///
        [XmlArray("nis-servers"), XmlArrayItem("ip-address")]
        public string[] NisServers {
            get {return this.NisServersField;}
            // Each entry is written as an <ip-address> item even when it holds a hostname. The
            // server resolves hostnames to IP addresses.
            set { this.NisServersField = value; }
        }
    }
    ///
    ///<summary>
    ///Results of the nis-modify API
    ///</summary>
    ///
    [XmlRoot("results")]
    public class NisModifyResult : ApiResult {}

    //##########################################################################
    //##########################################################################
}
