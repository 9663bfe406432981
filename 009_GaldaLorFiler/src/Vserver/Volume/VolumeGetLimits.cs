/*
 * Request for volume-get-limits and its result, which reports a minimum and a maximum infinitevol
 * size. The request lists data aggregates and namespace-mirror aggregates as string arrays whose
 * items are both named aggr-name. It also names a namespace aggregate and a space guarantee. Three
 * optional values, the snapdiff flag and two constituent sizes, are written only after assignment.
 */
using System.Xml.Serialization;
using System;

namespace GaldaLor.Filer.Vserver.Volume
{
    using System = global::System;
    [XmlRoot("volume-get-limits")]
    public partial class VolumeGetLimits : NaApi<VolumeGetLimitsResult>
    {
        /// <summary>
        /// Each optional value has one private field and one public Specified flag. Each setter
        /// writes both, and the flag alone decides whether XmlSerializer emits the element.
        /// </summary>
        private global::System.Nullable<Boolean> EnableSnapdiffField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableSnapdiffSpecified;
        private global::System.Nullable<long> MaxDataConstituentSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxDataConstituentSizeSpecified;
        private global::System.Nullable<long> MaxNamespaceConstituentSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxNamespaceConstituentSizeSpecified;
        /// <summary>
        /// Item names match those of NamespaceMirrorAggrList, so only the enclosing element tells
        /// the two lists apart in the XML.
        /// </summary>
        [XmlArray("data-aggr-list")]
        [XmlArrayItem("aggr-name")]
        public System.String[] DataAggrList { get; set; }

        [XmlElement("enable-snapdiff")]
        public System.Nullable<Boolean> EnableSnapdiff
        {
            get { return EnableSnapdiffField; }
            set
            {
                EnableSnapdiffField = value;
                EnableSnapdiffSpecified = true;
            }
        }

        [XmlElement("max-data-constituent-size")]
        public System.Nullable<long> MaxDataConstituentSize
        {
            get { return MaxDataConstituentSizeField; }
            set
            {
                MaxDataConstituentSizeField = value;
                MaxDataConstituentSizeSpecified = true;
            }
        }

        [XmlElement("max-namespace-constituent-size")]
        public System.Nullable<long> MaxNamespaceConstituentSize
        {
            get { return MaxNamespaceConstituentSizeField; }
            set
            {
                MaxNamespaceConstituentSizeField = value;
                MaxNamespaceConstituentSizeSpecified = true;
            }
        }

        [XmlElement("namespace-aggregate")]
        public String NamespaceAggregate { get; set; }

        [XmlArray("namespace-mirror-aggr-list")]
        [XmlArrayItem("aggr-name")]
        public System.String[] NamespaceMirrorAggrList { get; set; }

        [XmlElement("space-guarantee")]
        public String SpaceGuarantee { get; set; }

    }

    [XmlRoot("results")]
    public class VolumeGetLimitsResult : ApiResult
    {
        /// <summary>
        /// Both limits are null when the response omits them, so check HasValue before use.
        /// </summary>
        [XmlElement("max-infinitevol-size")]
        public System.Nullable<long> MaxInfinitevolSize { get; set; }

        [XmlElement("min-infinitevol-size")]
        public System.Nullable<long> MinInfinitevolSize { get; set; }

    }

}
