/*
 * Data object describing one lock, serialized as a lock-info element and inheriting
 * NaSerializable, so it is carried inside other messages rather than sent as a request. It mixes
 * identity strings (lock id, owner, client, path, volume, vserver, node, lif), strings such as
 * sharelock-mode, oplock-cache-level and delegation-type, and byte-range details. Every nullable
 * numeric or boolean value is paired with a public XmlIgnore Specified flag that its setter
 * raises, so XmlSerializer writes it only once assigned. String members have no flag and are
 * written whenever non-null, and no member checks or converts its value.
 */
namespace GaldaLor.Filer.Vserver.Lock;
using System = global::System;

using global::System.Xml.Serialization;
using global::GaldaLor;

[XmlRoot("lock-info")]
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
public partial class LockInfo : NaSerializable
{
    /// <summary>
    /// Byte-range length and offset are nullable decimals rather than integers, so byte counts
    /// larger than Int64.MaxValue still fit. Neither is checked against the other, so a length and
    /// offset are kept exactly as given.
    /// </summary>
    private global::System.Nullable<global::System.Decimal> BytelockLengthField;
    /// <summary>
    /// XmlSerializer reads this flag by name to decide whether bytelock-length is written, and sets
    /// it when that element is deserialized; the BytelockLength setter raises it as well.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BytelockLengthSpecified;
    private global::System.Nullable<global::System.Decimal> BytelockOffsetField;
    /// <summary>
    /// Paired the same way with bytelock-offset. The length and offset flags are independent, so
    /// one can be sent without the other.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BytelockOffsetSpecified;
    /// <summary>
    /// ClientAddress and ClientId are separate string elements; no format is parsed, so an address
    /// is kept in whatever notation the response uses.
    /// </summary>
    private global::System.String ClientAddressField;
    private global::System.String ClientIdField;
    /// <summary>
    /// DelegationType, OplockCacheLevel and SharelockMode are likewise plain strings, and which of
    /// them a given lock fills is decided by the response, not by this class.
    /// </summary>
    private global::System.String DelegationTypeField;
    /// <summary>
    /// Each of the five boolean lock properties keeps its own Specified flag, so false and not-set
    /// stay distinct: IsBytelockExclusive = false is written as false, while an unassigned value is
    /// omitted.
    /// </summary>
    private global::System.Nullable<global::System.Boolean> IsBytelockExclusiveField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsBytelockExclusiveSpecified;
    private global::System.Nullable<global::System.Boolean> IsBytelockMandatoryField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsBytelockMandatorySpecified;
    private global::System.Nullable<global::System.Boolean> IsBytelockSoftField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsBytelockSoftSpecified;
    private global::System.Nullable<global::System.Boolean> IsBytelockSuperField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsBytelockSuperSpecified;
    private global::System.Nullable<global::System.Boolean> IsSharelockSoftField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSharelockSoftSpecified;
    /// <summary>
    /// The string fields in this class carry no Specified flag; a null value leaves the element
    /// out, and any other value is written unchanged.
    /// </summary>
    private global::System.String LifField;
    /// <summary>
    /// LockState and LockType are plain strings, not enums, so a value this code has not seen
    /// before deserializes without error instead of failing the whole response.
    /// </summary>
    private global::System.String LockStateField;
    private global::System.String LockTypeField;
    /// <summary>
    /// Lockid maps to the element lockid, with no hyphen, unlike lock-state and lock-type beside
    /// it, so the element name must not be rewritten to match the property's casing.
    /// </summary>
    private global::System.String LockidField;
    private global::System.String NodeField;
    private global::System.String OplockCacheLevelField;
    private global::System.String OwnerIdField;
    /// <summary>
    /// Path, Volume and Vserver are stored independently, and nothing here keeps them consistent
    /// with each other.
    /// </summary>
    private global::System.String PathField;
    private global::System.String ProtocolField;
    private global::System.String SharelockModeField;
    private global::System.String SmbConnectStateField;
    /// <summary>
    /// A nullable Int64 with its own flag, unlike the string members around it; the value's unit is
    /// not interpreted here.
    /// </summary>
    private global::System.Nullable<global::System.Int64> SmbExpirationTimeField;
    /// <summary>
    /// Raised by the SmbExpirationTime setter; a response without smb-expiration-time leaves this
    /// flag false and the value null.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SmbExpirationTimeSpecified;
    private global::System.String SmbOpenGroupIdField;
    private global::System.String SmbOpenTypeField;
    private global::System.String VolumeField;
    private global::System.String VserverField;
    [XmlElement(ElementName = "bytelock-length")]
    public System.Nullable<System.Decimal> BytelockLength
    {
        get
        {
            return this.BytelockLengthField;
        }
        set
        {
            this.BytelockLengthField = value;
            // Assigning null still raises the flag, so making BytelockLength omitted again also
            // requires resetting BytelockLengthSpecified to false.
            this.BytelockLengthSpecified = true;
        }
    }

    [XmlElement(ElementName = "bytelock-offset")]
    public System.Nullable<System.Decimal> BytelockOffset
    {
        get
        {
            return this.BytelockOffsetField;
        }
        set
        {
            this.BytelockOffsetField = value;
            this.BytelockOffsetSpecified = true;
        }
    }

    [XmlElement(ElementName = "client-address")]
    public System.String ClientAddress
    {
        get
        {
            return this.ClientAddressField;
        }
        set
        {
            this.ClientAddressField = value;
        }
    }

    [XmlElement(ElementName = "client-id")]
    public System.String ClientId
    {
        get
        {
            return this.ClientIdField;
        }
        set
        {
            this.ClientIdField = value;
        }
    }

    [XmlElement(ElementName = "delegation-type")]
    public System.String DelegationType
    {
        get
        {
            return this.DelegationTypeField;
        }
        set
        {
            this.DelegationTypeField = value;
        }
    }

    [XmlElement(ElementName = "is-bytelock-exclusive")]
    public System.Nullable<System.Boolean> IsBytelockExclusive
    {
        get
        {
            return this.IsBytelockExclusiveField;
        }
        set
        {
            this.IsBytelockExclusiveField = value;
            this.IsBytelockExclusiveSpecified = true;
        }
    }

    [XmlElement(ElementName = "is-bytelock-mandatory")]
    public System.Nullable<System.Boolean> IsBytelockMandatory
    {
        get
        {
            return this.IsBytelockMandatoryField;
        }
        set
        {
            this.IsBytelockMandatoryField = value;
            this.IsBytelockMandatorySpecified = true;
        }
    }

    [XmlElement(ElementName = "is-bytelock-soft")]
    public System.Nullable<System.Boolean> IsBytelockSoft
    {
        get
        {
            return this.IsBytelockSoftField;
        }
        set
        {
            this.IsBytelockSoftField = value;
            this.IsBytelockSoftSpecified = true;
        }
    }

    [XmlElement(ElementName = "is-bytelock-super")]
    public System.Nullable<System.Boolean> IsBytelockSuper
    {
        get
        {
            return this.IsBytelockSuperField;
        }
        set
        {
            this.IsBytelockSuperField = value;
            this.IsBytelockSuperSpecified = true;
        }
    }

    [XmlElement(ElementName = "is-sharelock-soft")]
    public System.Nullable<System.Boolean> IsSharelockSoft
    {
        get
        {
            return this.IsSharelockSoftField;
        }
        set
        {
            this.IsSharelockSoftField = value;
            this.IsSharelockSoftSpecified = true;
        }
    }

    [XmlElement(ElementName = "lif")]
    public System.String Lif
    {
        get
        {
            return this.LifField;
        }
        set
        {
            this.LifField = value;
        }
    }

    [XmlElement(ElementName = "lock-state")]
    public System.String LockState
    {
        get
        {
            return this.LockStateField;
        }
        set
        {
            this.LockStateField = value;
        }
    }

    [XmlElement(ElementName = "lock-type")]
    public System.String LockType
    {
        get
        {
            return this.LockTypeField;
        }
        set
        {
            this.LockTypeField = value;
        }
    }

    [XmlElement(ElementName = "lockid")]
    public System.String Lockid
    {
        get
        {
            return this.LockidField;
        }
        set
        {
            this.LockidField = value;
        }
    }

    [XmlElement(ElementName = "node")]
    public System.String Node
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

    [XmlElement(ElementName = "oplock-cache-level")]
    public System.String OplockCacheLevel
    {
        get
        {
            return this.OplockCacheLevelField;
        }
        set
        {
            this.OplockCacheLevelField = value;
        }
    }

    [XmlElement(ElementName = "owner-id")]
    public System.String OwnerId
    {
        get
        {
            return this.OwnerIdField;
        }
        set
        {
            this.OwnerIdField = value;
        }
    }

    [XmlElement(ElementName = "path")]
    public System.String Path
    {
        get
        {
            return this.PathField;
        }
        set
        {
            this.PathField = value;
        }
    }

    [XmlElement(ElementName = "protocol")]
    public System.String Protocol
    {
        get
        {
            return this.ProtocolField;
        }
        set
        {
            this.ProtocolField = value;
        }
    }

    [XmlElement(ElementName = "sharelock-mode")]
    public System.String SharelockMode
    {
        get
        {
            return this.SharelockModeField;
        }
        set
        {
            this.SharelockModeField = value;
        }
    }

    [XmlElement(ElementName = "smb-connect-state")]
    public System.String SmbConnectState
    {
        get
        {
            return this.SmbConnectStateField;
        }
        set
        {
            this.SmbConnectStateField = value;
        }
    }

    [XmlElement(ElementName = "smb-expiration-time")]
    public System.Nullable<System.Int64> SmbExpirationTime
    {
        get
        {
            return this.SmbExpirationTimeField;
        }
        set
        {
            this.SmbExpirationTimeField = value;
            this.SmbExpirationTimeSpecified = true;
        }
    }

    [XmlElement(ElementName = "smb-open-group-id")]
    public System.String SmbOpenGroupId
    {
        get
        {
            return this.SmbOpenGroupIdField;
        }
        set
        {
            this.SmbOpenGroupIdField = value;
        }
    }

    [XmlElement(ElementName = "smb-open-type")]
    public System.String SmbOpenType
    {
        get
        {
            return this.SmbOpenTypeField;
        }
        set
        {
            this.SmbOpenTypeField = value;
        }
    }

    [XmlElement(ElementName = "volume")]
    public System.String Volume
    {
        get
        {
            return this.VolumeField;
        }
        set
        {
            this.VolumeField = value;
        }
    }

    [XmlElement(ElementName = "vserver")]
    public System.String Vserver
    {
        get
        {
            return this.VserverField;
        }
        set
        {
            this.VserverField = value;
        }
    }
}
