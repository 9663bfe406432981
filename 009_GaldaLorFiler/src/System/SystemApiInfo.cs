/*
 * Maps system-api-info: a name string, a license string and an optional is-streaming flag.
 */
namespace GaldaLor.Filer.System {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    [XmlRoot("system-api-info")]
    public class SystemApiInfo : NaSerializable {
        private bool? isStreamingField;

        [XmlElement("is-streaming")]
        public bool? IsStreaming {
            get { return isStreamingField; }
            // Any assignment sets IsStreamingSpecified, so is-streaming is written as soon as it
            // has been set, even to false.
            set {
                isStreamingField = value;
                IsStreamingSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool IsStreamingSpecified;

        [XmlElement("license")]
        public string License { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }
    }
}
