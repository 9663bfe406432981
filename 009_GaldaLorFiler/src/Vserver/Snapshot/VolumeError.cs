/*
 * One entry of the volume-errors list in SnapshotMulticreateValidateResult: a numeric errno, the
 * volume name, a text reason and the vserver, written in that order per Order 0 to 3. Only errno
 * has a Specified flag, and its setter raises it.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Snapshot
{
    [XmlRootAttribute("volume-error", Namespace="", IsNullable=false)]
    public partial class VolumeError : NaSerializable
    {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrnoSpecified;
    
        /// <summary>
        /// long? so a missing errno reads as null. When this object is read from XML,
        /// ErrnoSpecified is true only if the errno element was there.
        /// </summary>
        private long? ErrnoField;
    
        private string NameField;
    
        private string ReasonField;
    
        private string VserverField;
    
        [XmlElementAttribute("errno", Order=0)]
        public long? Errno {
            get {
                return this.ErrnoField;
            }
            set {
                this.ErrnoField = value;
                this.ErrnoSpecified = true;
            }
        }
    
        [XmlElementAttribute("name", Order=1)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    
        [XmlElementAttribute("reason", Order=2)]
        public string Reason {
            get {
                return this.ReasonField;
            }
            set {
                this.ReasonField = value;
            }
        }
    
        [XmlElementAttribute("vserver", Order=3)]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
