/*
 * Describes the lun-destroy request as an XML element tree. The serializer writes Path whenever it
 * is non-null, but writes the two optional nullable flags only after their setters have run.
 */
using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Lun {
    /// <summary>
    /// Wrapper class for the API lun-destroy
    /// </summary>
    [XmlRoot("lun-destroy")]
    public partial class LunDestroy : NaApi<LunDestroyResult> {
        private Nullable<bool> DestroyFencedLunField;
        /// <summary>
        /// XmlSerializer reads this public bool to decide whether to emit destroy-fenced-lun, and
        /// XmlIgnore keeps the flag itself out of the XML. It starts false, so an untouched
        /// property is omitted.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DestroyFencedLunSpecified;
        private Nullable<bool> ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        [XmlElement("destroy-fenced-lun")]
        public Nullable<bool> DestroyFencedLun {
            get {
                return DestroyFencedLunField;
            }
            set {
                DestroyFencedLunField = value;
                DestroyFencedLunSpecified = true;
            }
        }

        [XmlElement("force")]
        public Nullable<bool> Force {
            get {
                return ForceField;
            }
            set {
                ForceField = value;
                ForceSpecified = true;
            }
        }

        [XmlElement("path")]
        public string Path {
            get;
            set;
        }

    }

    /// <summary>
    /// Wrapper class for the result of the API lun-destroy
    /// </summary>
    [XmlRoot("results")]
    public class LunDestroyResult : ApiResult {
    }
}
