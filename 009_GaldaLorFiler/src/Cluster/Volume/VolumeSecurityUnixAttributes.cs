/*
 * Maps the volume-security-unix-attributes XML element to an object holding a permissions string
 * and two numeric ids. Each id is paired with a flag that XmlSerializer reads, so a value the
 * caller never assigned can be told apart from one that was set.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Volume
{
    [XmlRoot("volume-security-unix-attributes")]
    public class VolumeSecurityUnixAttributes : NaSerializable
    {
        [XmlElement("group-id")]
        public long? GroupId {
            get { return groupId; }
            // The setter raises GroupIdSpecified together with the value, so callers need not set
            // the flag by hand.
            set { groupId = value; GroupIdSpecified = true; }
        }
        private long? groupId;
        public bool GroupIdSpecified { get; set; }

        [XmlElement("permissions")]
        public string Permissions { get; set; }

        [XmlElement("user-id")]
        public long? UserId {
            get { return userId; }
            set { userId = value; UserIdSpecified = true; }
        }
        private long? userId;
        public bool UserIdSpecified { get; set; }
    }
}
