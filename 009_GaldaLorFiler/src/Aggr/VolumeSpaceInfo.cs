/*
 * Holds one volume's space figures from a volume-space-info element: a name, a guarantee string,
 * and allocated and used amounts as nullable decimals.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Aggr
{
    [XmlRoot("volume-space-info")]
    public partial class VolumeSpaceInfo : NaSerializable
    {
        private string GuaranteeField;
        /// <summary>
        /// These decimals have no Specified flag, so whether they are written depends on their
        /// value alone.
        /// </summary>
        private Nullable<decimal> VolumeAllocatedField;
        private string VolumeNameField;
        private Nullable<decimal> VolumeUsedField;
        [XmlElement("guarantee")]
        public string Guarantee
        {
            get { return this.GuaranteeField; }
            set { this.GuaranteeField = value; }
        }

        [XmlElement("volume-allocated")]
        public Nullable<decimal> VolumeAllocated
        {
            get { return this.VolumeAllocatedField; }
            set { this.VolumeAllocatedField = value; }
        }

        [XmlElement("volume-name")]
        public string VolumeName
        {
            get { return this.VolumeNameField; }
            set { this.VolumeNameField = value; }
        }

        [XmlElement("volume-used")]
        public Nullable<decimal> VolumeUsed
        {
            get { return this.VolumeUsedField; }
            set { this.VolumeUsedField = value; }
        }
    }
}
