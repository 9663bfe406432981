/*
 * Serializable record carrying a numeric wafl sync handle together with a volume name and a volume
 * UUID.
 */
using System.Xml.Serialization;
using System;

namespace GaldaLor.Filer.Vserver.Wafl
{
    [XmlRoot("wafl-sync-handle")]
    public class WaflSyncHandle : NaSerializable
    {
        [XmlElement("handle")]
        public global::System.Nullable<long> Handle { get; set; }

        [XmlElement("volume")]
        public String Volume { get; set; }

        [XmlElement("volume-uuid")]
        public String VolumeUuid { get; set; }

    }
}
