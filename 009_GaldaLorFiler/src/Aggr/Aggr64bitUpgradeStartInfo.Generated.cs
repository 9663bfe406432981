/*
 * Holds two optional values read from or written to an aggr-64bit-upgrade-start-info XML element:
 * an error number as a long and a minimum space figure as a decimal. Each value pairs a private
 * nullable field with a public Specified flag that XmlSerializer consults, so an element is
 * written only after its property has been assigned or its flag set directly.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Aggr
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("aggr-64bit-upgrade-start-info")]
    public partial class Aggr64bitUpgradeStartInfo : NaSerializable
    {
        private long? LastErrnoField;
        /// <summary>
        /// Assigning LastErrno, even to null, sets this flag, and nothing here clears it again. To
        /// stop sending last-errno, write LastErrnoSpecified = false directly; the same holds for
        /// MinSpaceForUpgradeSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastErrnoSpecified;
        private decimal? MinSpaceForUpgradeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinSpaceForUpgradeSpecified;
        [System.Xml.Serialization.XmlElement("last-errno")]
        public long? LastErrno
        {
            get
            {
                return this.LastErrnoField;
            }
            set
            {
                this.LastErrnoField = value;
                this.LastErrnoSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElement("min-space-for-upgrade")]
        public decimal? MinSpaceForUpgrade
        {
            get
            {
                return this.MinSpaceForUpgradeField;
            }
            set
            {
                this.MinSpaceForUpgradeField = value;
                this.MinSpaceForUpgradeSpecified = true;
            }
        }
	}
}

#pragma warning restore 1591
