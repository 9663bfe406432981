/*
 * Maps a disk-info XML element to a disk name plus an optional pair of decimal bounds, vbn-start
 * and vbn-end, for XmlSerializer.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Aggr
{
    [XmlRoot("disk-info")]
    public partial class DiskInfo : NaSerializable
    {
        private string NameField;
        private Nullable<decimal> VbnEndField;
        /// <summary>
        /// XmlSerializer treats this public bool as the presence flag for vbn-end. While it is
        /// false, the element is left out of output. The VbnEnd setter turns it on, even when it is
        /// given null.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VbnEndSpecified;
        private Nullable<decimal> VbnStartField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VbnStartSpecified;
        [XmlElement("name")]
        public string Name
        {
            get { return this.NameField; }
            set { this.NameField = value; }
        }

        [XmlElement("vbn-end")]
        public Nullable<decimal> VbnEnd
        {
            get { return this.VbnEndField; }
            set { this.VbnEndField = value; VbnEndSpecified = true;}
        }

        [XmlElement("vbn-start")]
        public Nullable<decimal> VbnStart
        {
            get { return this.VbnStartField; }
            set { this.VbnStartField = value; VbnStartSpecified = true;}
        }
    }
}
