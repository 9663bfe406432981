/*
 * Holds a single optional autodelete switch. Its setter raises IsAutodeleteEnabledSpecified, which
 * XmlSerializer finds by its name pattern and uses to decide whether is-autodelete-enabled is
 * written. A fresh instance leaves the flag false and emits no element.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Clone
{
    [XmlRoot("clone-autodelete-info")]
    public partial class CloneAutodeleteInfo : NaSerializable
    {
        private bool? IsAutodeleteEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAutodeleteEnabledSpecified;
        [XmlElement("is-autodelete-enabled")]
        public bool? IsAutodeleteEnabled
        {
            get
            {
                return this.IsAutodeleteEnabledField;
            }
            set
            {
                this.IsAutodeleteEnabledField = value;
                this.IsAutodeleteEnabledSpecified = true;
            }
        }
    }
}
