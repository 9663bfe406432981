using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Portset {
    /// <summary>
    /// Wrapper class for the API portset-destroy
    /// </summary>
    [XmlRoot("portset-destroy")]
    public partial class PortsetDestroy : NaApi<PortsetDestroyResult> {
        private Nullable<bool> ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        [XmlElement("force")]
        public Nullable<bool> Force {
            get {
                return ForceField;
            }
            // Every assignment, null included, sets ForceSpecified to true, and nothing in this
            // class resets it to false.
            set {
                ForceField = value;
                ForceSpecified = true;
            }
        }

        [XmlElement("portset-name")]
        public string PortsetName {
            get;
            set;
        }

    }

    /// <summary>
    /// Wrapper class for the result of the API portset-destroy
    /// </summary>
    [XmlRoot("results")]
    public class PortsetDestroyResult : ApiResult {
    }
}
