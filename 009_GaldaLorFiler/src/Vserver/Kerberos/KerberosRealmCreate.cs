/*
 * Request for kerberos-realm-create, typed to KerberosRealmCreateResult through NaApi. Server
 * addresses and names, the realm, the config name, the comment and the KDC vendor are plain
 * strings, written only when non-null. The four Int64 values (admin-server-port, clock-skew,
 * kdc-port and password-server-port) are nullable fields, each paired with a public Specified flag
 * that its setter raises, so XmlSerializer writes only those the caller has assigned. No value is
 * range-checked here: a port or skew outside any valid range goes out exactly as set.
 */
namespace GaldaLor.Filer.Vserver.Kerberos;
using System = global::System;

using global::System.Xml.Serialization;
using global::GaldaLor;

[XmlRoot("kerberos-realm-create")]
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
public partial class KerberosRealmCreate : NaApi<KerberosRealmCreateResult>
{
    /// <summary>
    /// Address fields are held as strings and are not parsed, so an IP in any notation, or a
    /// malformed one, is sent unchanged.
    /// </summary>
    private global::System.String AdServerIpField;
    private global::System.String AdServerNameField;
    private global::System.String AdminServerIpField;
    /// <summary>
    /// Held as Int64 with no range check, so a value such as 70000 is stored and serialized as set.
    /// </summary>
    private global::System.Nullable<global::System.Int64> AdminServerPortField;
    /// <summary>
    /// Raised by the AdminServerPort setter and read by XmlSerializer by name; XmlIgnore keeps the
    /// flag itself out of the XML.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AdminServerPortSpecified;
    /// <summary>
    /// clock-skew follows the same optional pattern as the ports: if it is never set, the flag
    /// stays false and the element is left out of the request.
    /// </summary>
    private global::System.Nullable<global::System.Int64> ClockSkewField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ClockSkewSpecified;
    private global::System.String CommentField;
    private global::System.String ConfigNameField;
    private global::System.String KdcIpField;
    private global::System.Nullable<global::System.Int64> KdcPortField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool KdcPortSpecified;
    private global::System.String KdcVendorField;
    private global::System.String PasswordServerIpField;
    private global::System.Nullable<global::System.Int64> PasswordServerPortField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PasswordServerPortSpecified;
    /// <summary>
    /// realm is a plain string with no Specified flag: leaving it null drops the element, and
    /// nothing here enforces that it is set.
    /// </summary>
    private global::System.String RealmField;
    [XmlElement("ad-server-ip")]
    public System.String AdServerIp
    {
        get
        {
            return this.AdServerIpField;
        }
        set
        {
            this.AdServerIpField = value;
        }
    }

    [XmlElement("ad-server-name")]
    public System.String AdServerName
    {
        get
        {
            return this.AdServerNameField;
        }
        set
        {
            this.AdServerNameField = value;
        }
    }

    [XmlElement("admin-server-ip")]
    public System.String AdminServerIp
    {
        get
        {
            return this.AdminServerIpField;
        }
        set
        {
            this.AdminServerIpField = value;
        }
    }

    [XmlElement("admin-server-port")]
    public System.Nullable<System.Int64> AdminServerPort
    {
        get
        {
            return this.AdminServerPortField;
        }
        set
        {
            this.AdminServerPortField = value;
            this.AdminServerPortSpecified = true;
        }
    }

    [XmlElement("clock-skew")]
    public System.Nullable<System.Int64> ClockSkew
    {
        get
        {
            return this.ClockSkewField;
        }
        set
        {
            this.ClockSkewField = value;
            this.ClockSkewSpecified = true;
        }
    }

    [XmlElement("comment")]
    public System.String Comment
    {
        get
        {
            return this.CommentField;
        }
        set
        {
            this.CommentField = value;
        }
    }

    [XmlElement("config-name")]
    public System.String ConfigName
    {
        get
        {
            return this.ConfigNameField;
        }
        set
        {
            this.ConfigNameField = value;
        }
    }

    [XmlElement("kdc-ip")]
    public System.String KdcIp
    {
        get
        {
            return this.KdcIpField;
        }
        set
        {
            this.KdcIpField = value;
        }
    }

    [XmlElement("kdc-port")]
    public System.Nullable<System.Int64> KdcPort
    {
        get
        {
            return this.KdcPortField;
        }
        set
        {
            this.KdcPortField = value;
            this.KdcPortSpecified = true;
        }
    }

    [XmlElement("kdc-vendor")]
    public System.String KdcVendor
    {
        get
        {
            return this.KdcVendorField;
        }
        set
        {
            this.KdcVendorField = value;
        }
    }

    [XmlElement("password-server-ip")]
    public System.String PasswordServerIp
    {
        get
        {
            return this.PasswordServerIpField;
        }
        set
        {
            this.PasswordServerIpField = value;
        }
    }

    [XmlElement("password-server-port")]
    public System.Nullable<System.Int64> PasswordServerPort
    {
        get
        {
            return this.PasswordServerPortField;
        }
        set
        {
            this.PasswordServerPortField = value;
            // Setting PasswordServerPort to null still raises this flag, so the element counts as
            // specified even though its value is null.
            this.PasswordServerPortSpecified = true;
        }
    }

    [XmlElement("realm")]
    public System.String Realm
    {
        get
        {
            return this.RealmField;
        }
        set
        {
            this.RealmField = value;
        }
    }
}
