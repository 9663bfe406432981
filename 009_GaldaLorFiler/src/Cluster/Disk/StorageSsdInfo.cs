/*
 * Maps the storage-ssd-info XML element onto three nullable integer readings: rated life used,
 * spares consumed and the spares warning limit. Each reading is paired with a public Specified
 * flag, which XmlSerializer finds by the Name plus Specified convention and uses to decide whether
 * that element is written.
 */
using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Disk {
    using System = global::System;
    /// <summary>
    /// Provides SSD specific information.
    /// </summary>
    [XmlRoot("storage-ssd-info")]
    public partial class StorageSsdInfo : NaSerializable
    {
        /// <summary>
        /// The Specified flags beside these backing fields are marked XmlIgnore, so they never
        /// become elements themselves but still control whether their partner element is written.
        /// </summary>
        private global::System.Nullable<int> PercentRatedLifeUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentRatedLifeUsedSpecified;
        private global::System.Nullable<int> PercentSparesConsumedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentSparesConsumedSpecified;
        private global::System.Nullable<int> PercentSparesConsumedLimitField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentSparesConsumedLimitSpecified;

        #region Properties
        /// <summary>
        /// <para>
        /// Rated Life Used
        /// </para>
        /// </summary>
        [XmlElement("percent-rated-life-used")]
        public System.Nullable<int> PercentRatedLifeUsed
        {
            get { return PercentRatedLifeUsedField; }
            set
            {
                PercentRatedLifeUsedField = value;
                // This is set on every assignment, null included, and nothing in the class clears
                // it. Once PercentRatedLifeUsed has been assigned, the element stays marked for
                // output. Reading XML goes through this setter too, so a parsed element also
                // raises the flag.
                PercentRatedLifeUsedSpecified = true;
            }
        }

        /// <summary>
        /// <para>
        /// Spare Blocks Consumed
        /// </para>
        /// </summary>
        [XmlElement("percent-spares-consumed")]
        public System.Nullable<int> PercentSparesConsumed
        {
            get { return PercentSparesConsumedField; }
            set
            {
                PercentSparesConsumedField = value;
                PercentSparesConsumedSpecified = true;
            }
        }

        /// <summary>
        /// <para>
        /// Spares Threshold Warning
        /// </para>
        /// </summary>
        [XmlElement("percent-spares-consumed-limit")]
        public System.Nullable<int> PercentSparesConsumedLimit
        {
            get { return PercentSparesConsumedLimitField; }
            set
            {
                PercentSparesConsumedLimitField = value;
                // The rule is the same as in the other two setters. To stop writing
                // percent-spares-consumed-limit after assigning it, reset
                // PercentSparesConsumedLimitSpecified to false yourself.
                PercentSparesConsumedLimitSpecified = true;
            }
        }
        #endregion

    }
}
