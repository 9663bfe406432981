/*
 * Holds one zone entry for an adapter: the adapter name, zone name and zone set name as strings,
 * and the zone members as a single nested FcpAdapterZoneMemberInfo element. Every member is a
 * plain reference with no Specified flag. XmlSerializer therefore writes an element only when its
 * value is non-null, and leaves a property null when its element is missing on read.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Fcp
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("fcp-adapter-zone-info")]
    public partial class FcpAdapterZoneInfo : NaSerializable
    {
        private string AdapterField;
        /// <summary>
        /// This is declared as a single object rather than an array, so this class maps it to one
        /// fcp-adapter-zone-members element.
        /// </summary>
        private FcpAdapterZoneMemberInfo FcpAdapterZoneMembersField;
        private string ZoneNameField;
        private string ZoneSetNameField;
        [System.Xml.Serialization.XmlElement("adapter")]
        public string Adapter
        {
            get
            {
                return this.AdapterField;
            }
            set
            {
                this.AdapterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("fcp-adapter-zone-members")]
        public FcpAdapterZoneMemberInfo FcpAdapterZoneMembers
        {
            get
            {
                return this.FcpAdapterZoneMembersField;
            }
            set
            {
                this.FcpAdapterZoneMembersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("zone-name")]
        public string ZoneName
        {
            get
            {
                return this.ZoneNameField;
            }
            set
            {
                this.ZoneNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("zone-set-name")]
        public string ZoneSetName
        {
            get
            {
                return this.ZoneSetNameField;
            }
            set
            {
                this.ZoneSetNameField = value;
            }
        }
	}
}

#pragma warning restore 1591
