/*
 * Maps the cifs-nbtstat XML element to a record of NetBIOS name registration details. The record
 * contains strings, a list of registered addresses, a nested list of WinsEntryInfo records, and
 * one optional minutes count.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Cifs
{
    [XmlRoot("cifs-nbtstat")]
    public class CifsNbtstat : NaSerializable
    {
        [XmlElement("nbt-mode")]
        public string NbtMode { get; set; }

        [XmlElement("nbt-name-state")]
        public string NbtNameState { get; set; }

        [XmlElement("nbt-scope")]
        public string NbtScope { get; set; }

        [XmlElement("netbios-name")]
        public string NetbiosName { get; set; }

        [XmlElement("netbios-suffix")]
        public string NetbiosSuffix { get; set; }

        [XmlElement("node")]
        public string Node { get; set; }

        /// <summary>
        /// Each address becomes an ip-address item under registered-addresses. A null array omits
        /// the wrapper entirely.
        /// </summary>
        [XmlArray("registered-addresses")]
        [XmlArrayItem("ip-address")]
        public string[] RegisteredAddresses { get; set; }

        [XmlElement("registered-type")]
        public string RegisteredType { get; set; }

        [XmlElement("registration-time-left-minutes")]
        public long? RegistrationTimeLeftMinutes {
            get { return registrationTimeLeftMinutes; }
            // When a response carries registration-time-left-minutes, both the value and
            // RegistrationTimeLeftMinutesSpecified are set. An absent element leaves the value
            // null and the flag false.
            set { registrationTimeLeftMinutes = value; RegistrationTimeLeftMinutesSpecified = true; }
        }
        private long? registrationTimeLeftMinutes;
        public bool RegistrationTimeLeftMinutesSpecified { get; set; }

        [XmlElement("vserver")]
        public string Vserver { get; set; }

        /// <summary>
        /// Items are read and written as wins-entry-info elements and mapped through WinsEntryInfo.
        /// </summary>
        [XmlArray("wins-entries")]
        [XmlArrayItem("wins-entry-info")]
        public WinsEntryInfo[] WinsEntries { get; set; }
    }
}
