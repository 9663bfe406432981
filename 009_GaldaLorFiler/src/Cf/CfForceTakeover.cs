/*
 * Request for cf-force-takeover with one optional disaster flag. DisasterSpecified starts false
 * and only the Disaster setter raises it, so the element is written only after that setter has
 * run.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cf {
    [XmlRoot("cf-force-takeover")]
    public partial class CfForceTakeover : NaApi<CfForceTakeoverResult> {
        private bool? DisasterField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DisasterSpecified;
        [XmlElement("disaster")]
        public bool? Disaster {
            get {
                return this.DisasterField;
            }
            set {
                this.DisasterField = value;
                this.DisasterSpecified = true;
            }
        }
    }
}
