/*
 * Serializable schedule entry under the snapshot-schedule-info root, derived from NaSerializable:
 * a count plus prefix, schedule and snapmirror-label strings.
 */
namespace GaldaLor.Filer.Vserver.Snapshot
{
	using global::System;
	using global::System.IO;
	using global::System.Xml.Serialization;
	using global::System.Xml;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
    
    
    /// <summary>
    ///Contains specifications for the rate of snapshot creation over time.
    /// </summary>
    [XmlRoot("snapshot-schedule-info")]
    public partial class SnapshotScheduleInfo : NaSerializable
    {
        /// <summary>
        /// Nullable long with no range check; zero or negative values go out as given once flagged.
        /// </summary>
        private Nullable<long> CountField;
        /// <summary>
        /// Controls whether count is written; it stays false until the setter runs or the element
        /// is read.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CountSpecified;
        private string PrefixField;
        /// <summary>
        /// The schedule is held as a string, not parsed into a time rule.
        /// </summary>
        private string ScheduleField;
        private string SnapmirrorLabelField;

        /// <summary>
        ///Attribute: count
        /// </summary>
        [XmlElement("count")]
        public Nullable<long> Count
        {
            get { return this.CountField; }
            set
            {
                this.CountField = value;
                // Raised even when null is assigned.
                this.CountSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: prefix
        /// </summary>
        [XmlElement("prefix")]
        public string Prefix
        {
            get { return this.PrefixField; }
            set { this.PrefixField = value; }
        }


        /// <summary>
        ///Attribute: schedule
        /// </summary>
        [XmlElement("schedule")]
        public string Schedule
        {
            get { return this.ScheduleField; }
            set { this.ScheduleField = value; }
        }


        /// <summary>
        ///Attribute: snapmirror-label
        /// </summary>
        [XmlElement("snapmirror-label")]
        public string SnapmirrorLabel
        {
            get { return this.SnapmirrorLabelField; }
            set { this.SnapmirrorLabelField = value; }
        }


	}


}
