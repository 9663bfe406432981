/*
 * XML-mapped holder for a single name string; an absent name element leaves Name null.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Nfs {
    [XmlRoot("pathname-info")]
    public class PathnameInfo : NaSerializable {
        [XmlElement("name")]
        public string Name {
            get;
            set;
        }

    }
}
