/*
 * Holds one snapshot-reserve-detail-info element: a percentage, a size, and volume and vserver
 * names.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapshot
{
	[XmlRootAttribute("snapshot-reserve-detail-info")]
    public partial class SnapshotReserveDetailInfo : NaSerializable
    {
        /// <summary>
        /// Percentage and Size are Nullable&lt;long&gt; without Specified flags. When read, a
        /// missing element leaves the property null, so null and zero are distinct states. Neither
        /// value is range-checked here.
        /// </summary>
        private Nullable<long> PercentageField;
        private Nullable<long> SizeField;
        private string VolumeField;
        private string VserverField;
        [XmlElementAttribute("percentage")]
        public Nullable<long> Percentage
        {
            get { return this.PercentageField; }
            set { this.PercentageField = value; }
        }

        [XmlElementAttribute("size")]
        public Nullable<long> Size
        {
            get { return this.SizeField; }
            set { this.SizeField = value; }
        }

        [XmlElementAttribute("volume")]
        public string Volume
        {
            get { return this.VolumeField; }
            set { this.VolumeField = value; }
        }

        [XmlElementAttribute("vserver")]
        public string Vserver
        {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }
}
