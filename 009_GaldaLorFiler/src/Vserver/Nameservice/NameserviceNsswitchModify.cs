using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Nameservice {
    /// <summary>
    /// Wrapper class for the API nameservice-nsswitch-modify
    /// </summary>
    [XmlRoot("nameservice-nsswitch-modify")]
    public class NameserviceNsswitchModify : NaApi<NameserviceNsswitchModifyResult> {
        [XmlElement("nameservice-database")]
        public string NameserviceDatabase {
            get;
            set;
        }

        /// <summary>
        /// Each string becomes one nss-source-type child in array order, so the order given here is
        /// the order sent.
        /// </summary>
        [XmlArray("nameservice-sources"), XmlArrayItem("nss-source-type")]
        public string[] NameserviceSources {
            get;
            set;
        }

    }

    /// <summary>
    /// Wrapper class for the result of the API
    /// nameservice-nsswitch-modify
    /// </summary>
    [XmlRoot("results")]
    public class NameserviceNsswitchModifyResult : ApiResult {
    }
}
