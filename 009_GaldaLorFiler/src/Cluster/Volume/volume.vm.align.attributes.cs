using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Volume
{
    [XmlRoot("volume-vm-align-attributes")]
    public partial class VolumeVmAlignAttributes : NaSerializable
    {
        private int? VmAlignSectorField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VmAlignSectorSpecified;
        private string VmAlignSuffixField;

        /// <summary>
        /// <para>The total size of expeceted VM partition offset value(in
        /// sectors) An entry value corresponding to an entry of either
        /// vm-align-sector. '-1' means misaligned.</para>
        /// </summary>

        [XmlElement("vm-align-sector")]
        public int? VmAlignSector {
            // -1 means misaligned; any assignment, even null, sets VmAlignSectorSpecified so the
            // element is written.
            get { return VmAlignSectorField; }
            set { VmAlignSectorField = value; VmAlignSectorSpecified = true; }
        }
        
        /// <summary>
        /// <para>The VMDK virtual Machines name where the LUN's reside.'-'
        /// means aligned</para>
        /// </summary>

        [XmlElement("vm-align-suffix")]
        public string VmAlignSuffix {
            // A single "-" here means aligned rather than a name.
            get { return VmAlignSuffixField; }
            set { VmAlignSuffixField = value; }
        }
        
    }
}
