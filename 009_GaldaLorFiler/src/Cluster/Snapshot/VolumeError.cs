/*
 * Holds one volume-error element: a numeric errno, a name, a reason string and a vserver.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapshot
{
	[XmlRootAttribute("volume-error")]
    public partial class VolumeError : NaSerializable
    {
        private Nullable<long> ErrnoField;
        /// <summary>
        /// The Errno setter raises ErrnoSpecified, including when a reply is read. Errno is the
        /// only member here with such a flag, so it is written only once it has been set.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrnoSpecified;
        private string NameField;
        private string ReasonField;
        private string VserverField;
        [XmlElementAttribute("errno")]
        public Nullable<long> Errno
        {
            get { return this.ErrnoField; }
            set { this.ErrnoField = value; this.ErrnoSpecified = true; }
        }

        [XmlElementAttribute("name")]
        public string Name
        {
            get { return this.NameField; }
            set { this.NameField = value; }
        }

        [XmlElementAttribute("reason")]
        public string Reason
        {
            get { return this.ReasonField; }
            set { this.ReasonField = value; }
        }

        [XmlElementAttribute("vserver")]
        public string Vserver
        {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }
}
