/*
 * Defines the fc-config-set-adapter-fc-type request, which sends adapter name, FC type and node
 * name as string elements, and an empty result class for its reply.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

using NaServer = GaldaLor.NaServer;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Fc {
    [XmlRoot("fc-config-set-adapter-fc-type")]
    public class FcConfigSetAdapterFcType : global::GaldaLor.NaApi<FcConfigSetAdapterFcTypeResult> {
        [XmlElement("adapter-name")]
        public string AdapterName { get; set; }

        [XmlElement("fc-type")]
        public string FcType { get; set; }

        [XmlElement("node-name")]
        public string NodeName { get; set; }
    }

    /// <summary>
    /// Declares nothing, so the reply exposes only what ApiResult defines.
    /// </summary>
    [XmlRoot("results")]
    public class FcConfigSetAdapterFcTypeResult : ApiResult {
    }
}
