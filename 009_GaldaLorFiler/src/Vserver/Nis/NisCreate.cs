/*
 * Builds the nis-create request and maps its reply, whose result element deserializes into a
 * NisDomainConfigInfo. Only ReturnRecord uses a Specified flag. IsActive, the domain string and
 * the server list rely on the serializer's default handling of null members.
 */
using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Nis {
    /// <summary>
    /// Wrapper class for the API nis-create
    /// </summary>
    [XmlRoot("nis-create")]
    public partial class NisCreate : NaApi<NisCreateResult> {
        private Nullable<bool> ReturnRecordField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        [XmlElement("is-active")]
        public Nullable<bool> IsActive {
            get;
            set;
        }

        [XmlElement("nis-domain")]
        public string NisDomain {
            get;
            set;
        }

        /// <summary>
        /// Serialized as a nis-servers wrapper holding one ip-address element per array entry, in
        /// array order; a null array leaves the wrapper out.
        /// </summary>
        [XmlArray("nis-servers"), XmlArrayItem("ip-address")]
        public string[] NisServers {
            get;
            set;
        }

        [XmlElement("return-record")]
        public Nullable<bool> ReturnRecord {
            get {
                return ReturnRecordField;
            }
            set {
                ReturnRecordField = value;
                ReturnRecordSpecified = true;
            }
        }

    }

    /// <summary>
    /// Wrapper class for the result of the API nis-create
    /// </summary>
    [XmlRoot("results")]
    public class NisCreateResult : ApiResult {
        [XmlElement("result")]
        public NisDomainConfigInfo Result {
            get;
            set;
        }

    }
}
