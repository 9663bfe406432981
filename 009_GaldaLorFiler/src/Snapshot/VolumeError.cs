/*
 * Error record read from a volume-error element: the volume name, its vserver, a reason string and
 * a numeric errno. Only Errno has a Specified flag, so it alone is left out on serialization until
 * it is assigned.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapshot
{
    [XmlRoot("volume-error", Namespace = "")]
    public partial class VolumeError : NaSerializable
    {
        private long? ErrnoField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrnoSpecified;
        private string NameField;
        private string ReasonField;
        private string VserverField;
        [XmlElement("errno", Namespace = "")]
        public long? Errno
        {
            get { return ErrnoField; }
            set
            {
                ErrnoField = value;
                // Raised by any assignment, null included; set ErrnoSpecified to false directly to
                // omit errno again.
                ErrnoSpecified = true;
            }
        }
        [XmlElement("name", Namespace = "")]
        public string Name
        {
            get { return NameField; }
            set { NameField = value; }
        }
        [XmlElement("reason", Namespace = "")]
        public string Reason
        {
            get { return ReasonField; }
            set { ReasonField = value;  }
        }
        [XmlElement("vserver", Namespace = "")]
        public string Vserver
        {
            get { return VserverField; }
            set { VserverField = value; }
        }
    }
}
