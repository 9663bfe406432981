/*
 * Defines two XML-serializable shapes. EmsRoutingInfo is a record tying an EMS message name to
 * destinations, severity, action, SNMP support and frequency and time thresholds.
 * EmsDestinationModify is a request, typed to EmsDestinationModifyResult through its NaApi
 * argument, that carries a destination name plus mail, SNMP and syslog target lists. Nullable
 * value members pair with a public Specified flag that their setters raise, so XmlSerializer
 * writes them only after assignment. String and array members need no flag because XmlSerializer
 * leaves out a null reference.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Ems {
    using System = global::System;
    /// <summary>
    /// Describes an EMS message to destination(s) mapping entry.
    /// </summary>
    [XmlRoot("ems-routing-info")]
    public partial class EmsRoutingInfo : NaSerializable
    {
        /// <summary>
        /// These are reference-typed members, so null alone means the element is left out and no
        /// Specified flag is kept for them.
        /// </summary>
        private string ActionField;
        private string DescriptionField;
        private string[] DestinationsField;
        /// <summary>
        /// Each nullable member below carries its own flag. For example, XmlSerializer checks
        /// FrequencyThresholdSpecified before writing frequency-threshold.
        /// </summary>
        private global::System.Nullable<long> FrequencyThresholdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FrequencyThresholdSpecified;
        private string MessageNameField;
        private string SeverityField;
        private global::System.Nullable<bool> SnmpSupportField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnmpSupportSpecified;
        private global::System.Nullable<long> TimeThresholdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimeThresholdSpecified;

        #region Properties
        /// <summary>
        /// <para>
        /// The action element.
        /// </para>
        /// </summary>
        [XmlElement("action")]
        public string Action
        {
            get { return ActionField; }
            set { ActionField = value; }
        }

        /// <summary>
        /// <para>
        /// The description element.
        /// </para>
        /// </summary>
        [XmlElement("description")]
        public string Description
        {
            get { return DescriptionField; }
            set { DescriptionField = value; }
        }

        /// <summary>
        /// <para>
        /// The destinations element.
        /// </para>
        /// </summary>
        [XmlArray("destinations")]
        [XmlArrayItem("ems-destination")]
        public string[] Destinations
        {
            // This is written as a destinations wrapper with one ems-destination child per string.
            // A null array leaves out the wrapper entirely, while an empty array writes the
            // wrapper with no children.
            get { return DestinationsField; }
            set { DestinationsField = value; }
        }

        /// <summary>
        /// <para>
        /// The frequency-threshold element.
        /// </para>
        /// </summary>
        [XmlElement("frequency-threshold")]
        public System.Nullable<long> FrequencyThreshold
        {
            get { return FrequencyThresholdField; }
            set
            {
                FrequencyThresholdField = value;
                // This is raised even when null is assigned, and it is never lowered here, so a
                // threshold cleared to null is still marked for output.
                FrequencyThresholdSpecified = true;
            }
        }

        /// <summary>
        /// <para>
        /// The message-name element.
        /// </para>
        /// </summary>
        [XmlElement("message-name")]
        public string MessageName
        {
            get { return MessageNameField; }
            set { MessageNameField = value; }
        }

        /// <summary>
        /// <para>
        /// The severity element.
        /// </para>
        /// </summary>
        [XmlElement("severity")]
        public string Severity
        {
            get { return SeverityField; }
            set { SeverityField = value; }
        }

        /// <summary>
        /// <para>
        /// The snmp-support element.
        /// </para>
        /// </summary>
        [XmlElement("snmp-support")]
        public System.Nullable<bool> SnmpSupport
        {
            get { return SnmpSupportField; }
            set
            {
                // Using a nullable bool keeps three states apart. Never assigned means the flag is
                // false and nothing is written. An explicit true or false means the flag is true
                // and the value is written.
                SnmpSupportField = value;
                SnmpSupportSpecified = true;
            }
        }

        /// <summary>
        /// <para>
        /// The time-threshold element.
        /// </para>
        /// </summary>
        [XmlElement("time-threshold")]
        public System.Nullable<long> TimeThreshold
        {
            get { return TimeThresholdField; }
            set
            {
                TimeThresholdField = value;
                // This follows the same pattern as FrequencyThresholdSpecified: it is set on any
                // assignment and never reset by this class.
                TimeThresholdSpecified = true;
            }
        }
        #endregion

    }

    [XmlRoot("ems-destination-modify")]
    public partial class EmsDestinationModify : NaApi<EmsDestinationModifyResult>
    {
        /// <summary>
        /// HideParameters is the only value-typed member of the request, so it is the only one
        /// needing a Specified flag. The target lists and names below are left out simply by
        /// staying null.
        /// </summary>
        private global::System.Nullable<bool> HideParametersField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HideParametersSpecified;
        private string[] MailField;
        private string NameField;
        private string[] SnmpField;
        private string SnmpCommunityField;
        private string[] SyslogField;
        private string SyslogFacilityField;

        #region Properties
        /// <summary>
        /// <para>
        /// Hide the value of destination parameters in the output?
        /// </para>
        /// </summary>
        [XmlElement("hide-parameters")]
        public System.Nullable<bool> HideParameters
        {
            get { return HideParametersField; }
            set
            {
                HideParametersField = value;
                HideParametersSpecified = true;
            }
        }

        /// <summary>
        /// <para>
        /// The mail element.
        /// </para>
        /// </summary>
        [XmlArray("mail")]
        [XmlArrayItem("mail-address")]
        public string[] Mail
        {
            // Each address becomes a mail-address child inside the mail wrapper, in array order.
            get { return MailField; }
            set { MailField = value; }
        }

        /// <summary>
        /// <para>
        /// Name of the destination.
        /// </para>
        /// </summary>
        [XmlElement("name")]
        public string Name
        {
            get { return NameField; }
            set { NameField = value; }
        }

        /// <summary>
        /// <para>
        /// The snmp element.
        /// </para>
        /// </summary>
        [XmlArray("snmp")]
        [XmlArrayItem("remote-ip")]
        public string[] Snmp
        {
            // Snmp and Syslog both use remote-ip as their item name, so only the wrapper element
            // names snmp and syslog tell the two target lists apart. Renaming either XmlArray
            // would merge or misroute them.
            get { return SnmpField; }
            set { SnmpField = value; }
        }

        /// <summary>
        /// <para>
        /// SNMP community string.
        /// </para>
        /// </summary>
        [XmlElement("snmp-community")]
        public string SnmpCommunity
        {
            // This is a plain string with no Specified flag, so leaving it null keeps
            // snmp-community out of the request.
            get { return SnmpCommunityField; }
            set { SnmpCommunityField = value; }
        }

        /// <summary>
        /// <para>
        /// The syslog element.
        /// </para>
        /// </summary>
        [XmlArray("syslog")]
        [XmlArrayItem("remote-ip")]
        public string[] Syslog
        {
            get { return SyslogField; }
            set { SyslogField = value; }
        }

        /// <summary>
        /// <para>
        /// Syslog facility.
        /// </para>
        /// </summary>
        [XmlElement("syslog-facility")]
        public string SyslogFacility
        {
            get { return SyslogFacilityField; }
            set { SyslogFacilityField = value; }
        }
        #endregion

    }

    /// <summary>
    /// EmsDestinationModify names this class as its NaApi type argument. It declares no members, so
    /// when XmlSerializer reads a results element into it, no child element is kept on this type.
    /// </summary>
    [XmlRoot("results")]
    public class EmsDestinationModifyResult : ApiResult
    {

    }
}
