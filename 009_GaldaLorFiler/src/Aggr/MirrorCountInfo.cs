/*
 * Carries four nullable counts, each written as its own element in the order set by Order 0 to 3.
 * Each count is paired with a public XmlIgnore bool named after it plus Specified. XmlSerializer
 * treats that bool as the switch for writing the element, and sets it to true when it reads the
 * element. The setters raise the flag themselves, so a caller only assigns the count, and a count
 * never assigned is left out of the XML.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Aggr
{
    [XmlRootAttribute("mirror-count-info", Namespace="", IsNullable=false)]
    public partial class MirrorCountInfo : NaSerializable
    {
        /// <summary>
        /// These flags are not serialized themselves. Clearing one after an assignment drops the
        /// matching element again, and assigning null to the count still sets its flag to true.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DpQtreeSnapmirrorDestinationsSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DpSnapmirrorDestinationsSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LsSnapmirrorDestinationsSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MoveSnapmirrorDestinationsSpecified;
    
        private int? DpQtreeSnapmirrorDestinationsField;
    
        private int? DpSnapmirrorDestinationsField;
    
        private int? LsSnapmirrorDestinationsField;
    
        private int? MoveSnapmirrorDestinationsField;
    
        [XmlElementAttribute("dp-qtree-snapmirror-destinations", Order=0)]
        public int? DpQtreeSnapmirrorDestinations {
            get {
                return this.DpQtreeSnapmirrorDestinationsField;
            }
            set {
                this.DpQtreeSnapmirrorDestinationsField = value;
                // Raised on every assignment, null included, so from then on the serializer no
                // longer skips this element.
                this.DpQtreeSnapmirrorDestinationsSpecified = true;
            }
        }
    
        [XmlElementAttribute("dp-snapmirror-destinations", Order=1)]
        public int? DpSnapmirrorDestinations {
            get {
                return this.DpSnapmirrorDestinationsField;
            }
            set {
                this.DpSnapmirrorDestinationsField = value;
                this.DpSnapmirrorDestinationsSpecified = true;
            }
        }
    
        [XmlElementAttribute("ls-snapmirror-destinations", Order=2)]
        public int? LsSnapmirrorDestinations {
            get {
                return this.LsSnapmirrorDestinationsField;
            }
            set {
                this.LsSnapmirrorDestinationsField = value;
                this.LsSnapmirrorDestinationsSpecified = true;
            }
        }
    
        [XmlElementAttribute("move-snapmirror-destinations", Order=3)]
        public int? MoveSnapmirrorDestinations {
            get {
                return this.MoveSnapmirrorDestinationsField;
            }
            set {
                this.MoveSnapmirrorDestinationsField = value;
                this.MoveSnapmirrorDestinationsSpecified = true;
            }
        }
    }
}
