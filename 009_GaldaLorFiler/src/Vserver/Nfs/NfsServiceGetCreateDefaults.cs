using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Nfs {
    /// <summary>
    /// Retrieve default options for NFS service to be created.
    /// </summary>
    [XmlRoot("nfs-service-get-create-defaults")]
    public class NfsServiceGetCreateDefaults : NaApi<NfsServiceGetCreateDefaultsResult> {
        /// <summary>
        /// Request and result share the NfsInfo type: attributes goes out and defaults comes back,
        /// so both follow the same element names.
        /// </summary>
        [XmlElement("attributes")]
        public NfsInfo Attributes {
            get;
            set;
        }

    }

    /// <summary>
    /// Wrapper class for the result of the API
    /// nfs-service-get-create-defaults
    /// </summary>
    [XmlRoot("results")]
    public class NfsServiceGetCreateDefaultsResult : ApiResult {
        [XmlElement("defaults")]
        public NfsInfo Defaults {
            get;
            set;
        }

    }
}
