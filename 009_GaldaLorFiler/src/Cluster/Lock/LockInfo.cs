/*
 * Maps one lock-info XML element to a plain object that XmlSerializer can read and write. It holds
 * the identity, owner, client, location and protocol details of a single lock, and each property
 * passes straight through to a private backing field. The numeric and boolean members are nullable
 * and each is paired with a public Specified flag, which XmlSerializer finds by naming convention.
 * An element is written only while its flag is true, and the flag is set to true when the element
 * is present on read. String members have no flag, so a null string is simply left out.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Lock
{
    /// <summary>
    /// Information about a lock.
    /// </summary>
    [XmlRoot("lock-info")]
    public partial class LockInfo : NaSerializable
    {
        /// <summary>
        /// Bytelock length and offset are decimal? rather than long, so values above long.MaxValue
        /// still parse; the value stays null until a document or caller supplies one.
        /// </summary>
        private decimal? BytelockLengthField;
        /// <summary>
        /// XmlIgnore keeps the flag itself out of the XML. XmlSerializer reads it to decide whether
        /// to emit bytelock-length.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BytelockLengthSpecified;
        private decimal? BytelockOffsetField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BytelockOffsetSpecified;
        private string ClientAddressField;
        private string ClientIdField;
        private string DelegationTypeField;
        /// <summary>
        /// Each bool? lock flag pairs with its own Specified field. Emission depends on the flag,
        /// not the value, so a false set through the property is still written, for example as
        /// is-bytelock-exclusive with text false.
        /// </summary>
        private bool? IsBytelockExclusiveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsBytelockExclusiveSpecified;
        private bool? IsBytelockMandatoryField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsBytelockMandatorySpecified;
        private bool? IsBytelockSoftField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsBytelockSoftSpecified;
        private bool? IsBytelockSuperField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsBytelockSuperSpecified;
        private bool? IsSharelockSoftField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSharelockSoftSpecified;
        /// <summary>
        /// Members from here down to Vserver are strings without flags. A null value omits the
        /// element, while an empty string still writes an empty element.
        /// </summary>
        private string LifField;
        private string LockStateField;
        private string LockTypeField;
        private string LockidField;
        private string NodeField;
        private string OplockCacheLevelField;
        private string OwnerIdField;
        private string PathField;
        private string ProtocolField;
        private string SharelockModeField;
        private string SmbConnectStateField;
        /// <summary>
        /// The only long? here; it keeps whatever number the response sends and does no conversion.
        /// </summary>
        private long? SmbExpirationTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SmbExpirationTimeSpecified;
        private string SmbOpenGroupIdField;
        private string SmbOpenTypeField;
        private string VolumeField;
        private string VserverField;

        [ XmlElement("bytelock-length") ]
        public decimal? BytelockLength 
        {
            get { return BytelockLengthField; }
            // Any assignment, even null, raises BytelockLengthSpecified, and the setter never
            // lowers it. To drop the element after assigning it, clear the flag directly.
            set { BytelockLengthField = value; BytelockLengthSpecified = true; }
        }

        [ XmlElement("bytelock-offset") ]
        public decimal? BytelockOffset 
        {
            get { return BytelockOffsetField; }
            set { BytelockOffsetField = value; BytelockOffsetSpecified = true; }
        }

        [ XmlElement("client-address") ]
        public string ClientAddress 
        {
            get { return ClientAddressField; }
            set { ClientAddressField = value; }
        }

        [ XmlElement("client-id") ]
        public string ClientId 
        {
            get { return ClientIdField; }
            set { ClientIdField = value; }
        }

        [ XmlElement("delegation-type") ]
        public string DelegationType 
        {
            get { return DelegationTypeField; }
            set { DelegationTypeField = value; }
        }

        [ XmlElement("is-bytelock-exclusive") ]
        public bool? IsBytelockExclusive 
        {
            get { return IsBytelockExclusiveField; }
            // Same setter rule as BytelockLength: writing through the property marks the element
            // for output regardless of the value given.
            set { IsBytelockExclusiveField = value; IsBytelockExclusiveSpecified = true; }
        }

        [ XmlElement("is-bytelock-mandatory") ]
        public bool? IsBytelockMandatory 
        {
            get { return IsBytelockMandatoryField; }
            set { IsBytelockMandatoryField = value; IsBytelockMandatorySpecified = true; }
        }

        [ XmlElement("is-bytelock-soft") ]
        public bool? IsBytelockSoft 
        {
            get { return IsBytelockSoftField; }
            set { IsBytelockSoftField = value; IsBytelockSoftSpecified = true; }
        }

        [ XmlElement("is-bytelock-super") ]
        public bool? IsBytelockSuper 
        {
            get { return IsBytelockSuperField; }
            set { IsBytelockSuperField = value; IsBytelockSuperSpecified = true; }
        }

        [ XmlElement("is-sharelock-soft") ]
        public bool? IsSharelockSoft 
        {
            get { return IsSharelockSoftField; }
            set { IsSharelockSoftField = value; IsSharelockSoftSpecified = true; }
        }

        [ XmlElement("lif") ]
        public string Lif 
        {
            get { return LifField; }
            set { LifField = value; }
        }

        [ XmlElement("lock-state") ]
        public string LockState 
        {
            get { return LockStateField; }
            set { LockStateField = value; }
        }

        [ XmlElement("lock-type") ]
        public string LockType 
        {
            get { return LockTypeField; }
            set { LockTypeField = value; }
        }

        [ XmlElement("lockid") ]
        public string Lockid 
        {
            get { return LockidField; }
            set { LockidField = value; }
        }

        [ XmlElement("node") ]
        public string Node 
        {
            get { return NodeField; }
            set { NodeField = value; }
        }

        [ XmlElement("oplock-cache-level") ]
        public string OplockCacheLevel 
        {
            get { return OplockCacheLevelField; }
            set { OplockCacheLevelField = value; }
        }

        [ XmlElement("owner-id") ]
        public string OwnerId 
        {
            get { return OwnerIdField; }
            set { OwnerIdField = value; }
        }

        [ XmlElement("path") ]
        public string Path 
        {
            get { return PathField; }
            set { PathField = value; }
        }

        [ XmlElement("protocol") ]
        public string Protocol 
        {
            get { return ProtocolField; }
            set { ProtocolField = value; }
        }

        [ XmlElement("sharelock-mode") ]
        public string SharelockMode 
        {
            get { return SharelockModeField; }
            set { SharelockModeField = value; }
        }

        [ XmlElement("smb-connect-state") ]
        public string SmbConnectState 
        {
            get { return SmbConnectStateField; }
            set { SmbConnectStateField = value; }
        }

        [ XmlElement("smb-expiration-time") ]
        public long? SmbExpirationTime 
        {
            get { return SmbExpirationTimeField; }
            // Assigning SmbExpirationTime raises its flag the same way; leave the property
            // untouched to keep smb-expiration-time out of the output.
            set { SmbExpirationTimeField = value; SmbExpirationTimeSpecified = true; }
        }

        [ XmlElement("smb-open-group-id") ]
        public string SmbOpenGroupId 
        {
            get { return SmbOpenGroupIdField; }
            set { SmbOpenGroupIdField = value; }
        }

        [ XmlElement("smb-open-type") ]
        public string SmbOpenType 
        {
            get { return SmbOpenTypeField; }
            set { SmbOpenTypeField = value; }
        }

        [ XmlElement("volume") ]
        public string Volume 
        {
            get { return VolumeField; }
            set { VolumeField = value; }
        }

        [ XmlElement("vserver") ]
        public string Vserver 
        {
            get { return VserverField; }
            set { VserverField = value; }
        }

    }
}
