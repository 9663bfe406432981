/*
 * Holds one usage-state-info element as field-backed properties for the XmlSerializer, with no
 * logic between them. Most members are strings, which are omitted when null. The two value-type
 * members, DateCollected and WeekNumber, have no Specified flag, so they are always written and
 * default to 0 when never set.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Feature
{
    /// <summary>
    /// Information for a feature.
    /// </summary>
    [XmlRoot("usage-state-info")]
    public class UsageStateInfo : NaSerializable
    {
        /// <summary>
        /// A plain int with no Specified flag: date-collected is written even when unset, as 0, and
        /// reads back as 0 when the element is missing.
        /// </summary>
        private int DateCollectedField;

        [XmlElement("date-collected")]
        public int DateCollected
        {
            get
            {
                return this.DateCollectedField;
            }
            set
            {
                this.DateCollectedField = value;
            }
        }

        /// <summary>
        /// Strings such as this one are stored as received and written only when they are not null.
        /// </summary>
        private string FeatureMessageField;

        [XmlElement("feature-message")]
        public string FeatureMessage
        {
            get
            {
                return this.FeatureMessageField;
            }
            set
            {
                this.FeatureMessageField = value;
            }
        }

        private string FeatureNameField;

        [XmlElement("feature-name")]
        public string FeatureName
        {
            get
            {
                return this.FeatureNameField;
            }
            set
            {
                this.FeatureNameField = value;
            }
        }

        private string NodeField;

        [XmlElement("node")]
        public string Node
        {
            get
            {
                return this.NodeField;
            }
            set
            {
                this.NodeField = value;
            }
        }

        private string OwnerField;

        [XmlElement("owner")]
        public string Owner
        {
            get
            {
                return this.OwnerField;
            }
            set
            {
                this.OwnerField = value;
            }
        }

        private string SerialNumberField;

        [XmlElement("serial-number")]
        public string SerialNumber
        {
            get
            {
                return this.SerialNumberField;
            }
            set
            {
                this.SerialNumberField = value;
            }
        }

        /// <summary>
        /// Raw text from usage-status; no allowed values are enforced here.
        /// </summary>
        private string UsageStatusField;

        [XmlElement("usage-status")]
        public string UsageStatus
        {
            get
            {
                return this.UsageStatusField;
            }
            set
            {
                this.UsageStatusField = value;
            }
        }

        /// <summary>
        /// A non-nullable decimal, so week-number is always written, as 0 if unset. Element text
        /// that does not parse as an XML decimal makes deserialization throw.
        /// </summary>
        private decimal WeekNumberField;

        [XmlElement("week-number")]
        public decimal WeekNumber
        {
            get
            {
                return this.WeekNumberField;
            }
            set
            {
                this.WeekNumberField = value;
            }
        }
    }
}
