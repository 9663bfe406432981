/*
 * Request for ems-invoke with an empty result type. The event id, severity and string parameters
 * travel as plain members. Event-version, snmp and syslog are optional values that reach the XML
 * only after being assigned, tracked by their Specified flags.
 */
using System.Xml.Serialization;
using System;

namespace GaldaLor.Filer.Ems
{
    using System = global::System;
    [XmlRoot("ems-invoke")]
    public partial class EmsInvoke : NaApi<EmsInvokeResult>
    {
        /// <summary>
        /// EventVersion is declared as Int64?, the same type as the Nullable&lt;long&gt; used
        /// elsewhere. Its setter flags it for serialization even when given null.
        /// </summary>
        private global::System.Int64? EventVersionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EventVersionSpecified;
        private global::System.Nullable<Boolean> SnmpField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnmpSpecified;
        private global::System.Nullable<Boolean> SyslogField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SyslogSpecified;
        [XmlElement("event-id")]
        public String EventId { get; set; }

        [XmlElement("event-version")]
        public System.Int64? EventVersion
        {
            get { return EventVersionField; }
            set
            {
                EventVersionField = value;
                EventVersionSpecified = true;
            }
        }

        /// <summary>
        /// Each string becomes one param element inside params, in array order; a null array omits
        /// params entirely.
        /// </summary>
        [XmlArray("params")]
        [XmlArrayItem("param")]
        public String[] Params { get; set; }

        [XmlElement("severity")]
        public String Severity { get; set; }

        /// <summary>
        /// Snmp and Syslog behave alike: unassigned means no element, which differs from sending
        /// false.
        /// </summary>
        [XmlElement("snmp")]
        public System.Nullable<Boolean> Snmp
        {
            get { return SnmpField; }
            set
            {
                SnmpField = value;
                SnmpSpecified = true;
            }
        }

        [XmlElement("syslog")]
        public System.Nullable<Boolean> Syslog
        {
            get { return SyslogField; }
            set
            {
                SyslogField = value;
                SyslogSpecified = true;
            }
        }

    }

    [XmlRoot("results")]
    public class EmsInvokeResult : ApiResult
    {
    }

}
