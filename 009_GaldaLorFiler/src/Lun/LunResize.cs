using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun {
    [XmlRoot("lun-resize")]
    public partial class LunResize : NaApi<LunResizeResult> {
        private bool? ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private string PathField;
        private decimal? SizeField;
        [XmlElement("force")]
        public bool? Force {
            get {
                return ForceField;
            }
            set {
                ForceField = value;
                // Force raises its Specified flag, so it is sent only when assigned. Path and Size
                // set no flag.
                ForceSpecified = true;
            }
        }
        [XmlElement("path")]
        public string Path {
            get {
                return PathField;
            }
            set {
                PathField = value;
            }
        }
        [XmlElement("size")]
        public decimal? Size {
            get {
                return SizeField;
            }
            set {
                SizeField = value;
            }
        }
    }

    [XmlRoot("results")]
    public partial class LunResizeResult : ApiResult {
        private decimal? ActualSizeField;
        /// <summary>
        /// This is reported separately from the requested Size. Read the outcome from this value,
        /// not from the request.
        /// </summary>
        [XmlElement("actual-size")]
        public decimal? ActualSize {
            get {
                return ActualSizeField;
            }
            set {
                ActualSizeField = value;
            }
        }
    }
}
