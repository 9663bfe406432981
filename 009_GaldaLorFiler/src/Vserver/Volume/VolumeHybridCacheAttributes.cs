/*
 * Serializable record of a volume's hybrid-cache settings: caching policy, eligibility and a
 * write-cache ineligibility reason, all held as plain strings.
 */
using System.Xml.Serialization;
using System;

namespace GaldaLor.Filer.Vserver.Volume
{
    [XmlRoot("volume-hybrid-cache-attributes")]
    public class VolumeHybridCacheAttributes : NaSerializable
    {
        [XmlElement("caching-policy")]
        public String CachingPolicy { get; set; }

        [XmlElement("eligibility")]
        public String Eligibility { get; set; }

        [XmlElement("write-cache-ineligibility-reason")]
        public String WriteCacheIneligibilityReason { get; set; }

    }
}
