/*
 * Serializable record of a volume's vm-align sector and suffix.
 */
using System.Xml.Serialization;
using System;

namespace GaldaLor.Filer.Vserver.Volume
{
    [XmlRoot("volume-vm-align-attributes")]
    public partial class VolumeVmAlignAttributes : NaSerializable
    {
        /// <summary>
        /// The sector is an optional int whose setter also raises VmAlignSectorSpecified, so an
        /// unset sector is left out of the XML. The suffix is a plain string, omitted when null.
        /// </summary>
        private global::System.Nullable<int> VmAlignSectorField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VmAlignSectorSpecified;
        [XmlElement("vm-align-sector")]
        public global::System.Nullable<int> VmAlignSector
        {
            get { return VmAlignSectorField; }
            set
            {
                VmAlignSectorField = value;
                VmAlignSectorSpecified = true;
            }
        }

        [XmlElement("vm-align-suffix")]
        public String VmAlignSuffix { get; set; }

    }
}
