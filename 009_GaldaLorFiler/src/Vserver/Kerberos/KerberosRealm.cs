namespace GaldaLor.Filer.Vserver.Kerberos
{
  using global::System.Xml.Serialization;

  [XmlRoot("kerberos-realm")]
  public partial class KerberosRealm : GaldaLor.NaSerializable
  {
    private string AdServerIpField;
    private string AdServerNameField;
    private string AdminServerIpField;
    private int? AdminServerPortField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AdminServerPortSpecified;
    private long? ClockSkewField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ClockSkewSpecified;
    private string CommentField;
    private string ConfigNameField;
    private string KdcIpField;
    private int? KdcPortField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool KdcPortSpecified;
    private string KdcVendorField;
    private string PasswordServerIpField;
    private int? PasswordServerPortField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PasswordServerPortSpecified;
    private string[] PermittedEncTypesField;
    private string RealmField;
    private string VserverNameField;
    /// <summary>
    /// <element, ad server ip, 0 - No>
    ///
    /// Specifies the IP address of the kerberos KDC server for this REALM
    /// </summary>
    [XmlElement("ad-server-ip")]
    public string AdServerIp
    {
      get
      {
        // KerberosRealm is an NaSerializable, not an API call, so it only travels inside other
        // requests or replies. Every member is optional, and null reference members are left out
        // of the XML.
        return this.AdServerIpField;
      }
      set
      {
        this.AdServerIpField = value;
      }

    }

    /// <summary>
    /// <element, ad server name, 0 - No>
    ///
    /// AD Server Name
    /// </summary>
    [XmlElement("ad-server-name")]
    public string AdServerName
    {
      get
      {
        return this.AdServerNameField;
      }
      set
      {
        // This is free text. Nothing here ties it to AdServerIp.
        this.AdServerNameField = value;
      }

    }

    /// <summary>
    /// <element, admin server ip, 0 - No>
    ///
    /// Specifies the IP address of the kerberos admin server for this REALM
    /// </summary>
    [XmlElement("admin-server-ip")]
    public string AdminServerIp
    {
      get
      {
        return this.AdminServerIpField;
      }
      set
      {
        // This pairs with AdminServerPort to address the admin server.
        this.AdminServerIpField = value;
      }

    }

    /// <summary>
    /// <element, admin server port, 0 - No>
    ///
    /// Specifies the port number of the kerberos admin server for this REALM
    /// </summary>
    [XmlElement("admin-server-port")]
    public int? AdminServerPort
    {
      get
      {
        return this.AdminServerPortField;
      }
      set
      {
        this.AdminServerPortField = value;
    // Any assignment raises AdminServerPortSpecified. The int is passed through without a range
    // check.
    this.AdminServerPortSpecified = true;
      }

    }

    /// <summary>
    /// <element, clock skew, 0 - No>
    ///
    /// KRB5 Clock Skew
    /// </summary>
    [XmlElement("clock-skew")]
    public long? ClockSkew
    {
      get
      {
        return this.ClockSkewField;
      }
      set
      {
        this.ClockSkewField = value;
    // No unit is given for clock-skew, so keep the server's value unchanged rather than converting
    // it. Any assignment raises ClockSkewSpecified.
    this.ClockSkewSpecified = true;
      }

    }

    /// <summary>
    /// <element, comment, 0 - No>
    ///
    /// Short description about this new REALM. Maximum 255 characters are
    /// allowed.
    /// </summary>
    [XmlElement("comment")]
    public string Comment
    {
      get
      {
        return this.CommentField;
      }
      set
      {
        // The 255-character limit belongs to the server, and nothing here trims the text. Check
        // the length before sending.
        this.CommentField = value;
      }

    }

    /// <summary>
    /// <element, config name, 0 - No>
    ///
    /// Name of the kerberos configuration
    /// </summary>
    [XmlElement("config-name")]
    public string ConfigName
    {
      get
      {
        return this.ConfigNameField;
      }
      set
      {
        // This names the Kerberos configuration the realm belongs to.
        this.ConfigNameField = value;
      }

    }

    /// <summary>
    /// <element, kdc ip, 0 - No>
    ///
    /// Specifies the IP address of the key distribution center (KDC)
    /// server for this REALM.
    /// </summary>
    [XmlElement("kdc-ip")]
    public string KdcIp
    {
      get
      {
        return this.KdcIpField;
      }
      set
      {
        // This pairs with KdcPort to address the KDC.
        this.KdcIpField = value;
      }

    }

    /// <summary>
    /// <element, kdc port, 0 - No>
    ///
    /// Specifies the port number of the key distribution center (KDC)
    /// server for this REALM.
    /// </summary>
    [XmlElement("kdc-port")]
    public int? KdcPort
    {
      get
      {
        return this.KdcPortField;
      }
      set
      {
        this.KdcPortField = value;
    // Any assignment raises KdcPortSpecified. Leave it untouched to send no kdc-port at all.
    this.KdcPortSpecified = true;
      }

    }

    /// <summary>
    /// <element, kdc vendor, 0 - No>
    ///
    /// KDC Vendor
    /// </summary>
    [XmlElement("kdc-vendor")]
    public string KdcVendor
    {
      get
      {
        return this.KdcVendorField;
      }
      set
      {
        // This is free text and is not checked against any list here.
        this.KdcVendorField = value;
      }

    }

    /// <summary>
    /// <element, password server ip, 0 - No>
    ///
    /// Specifies the IP address of the kerberos password server for this
    /// REALM.
    /// </summary>
    [XmlElement("password-server-ip")]
    public string PasswordServerIp
    {
      get
      {
        return this.PasswordServerIpField;
      }
      set
      {
        // This pairs with PasswordServerPort.
        this.PasswordServerIpField = value;
      }

    }

    /// <summary>
    /// <element, password server port, 0 - No>
    ///
    /// Specifies the port number of the kerberos password server for this
    /// REALM.
    /// </summary>
    [XmlElement("password-server-port")]
    public int? PasswordServerPort
    {
      get
      {
        return this.PasswordServerPortField;
      }
      set
      {
        this.PasswordServerPortField = value;
    // Any assignment raises PasswordServerPortSpecified.
    this.PasswordServerPortSpecified = true;
      }

    }

    /// <summary>
    /// <element, permitted enc types, 0 - No>
    ///
    /// List of K5 Ciphers assigned to this Realm
    /// </summary>
    [XmlArrayItem("string")]
    [XmlArray("permitted-enc-types")]
    public string[] PermittedEncTypes
    {
      get
      {
        return this.PermittedEncTypesField;
      }
      set
      {
        // Each cipher becomes a string element under permitted-enc-types. A null array omits the
        // list, while an empty array sends an empty element.
        this.PermittedEncTypesField = value;
      }

    }

    /// <summary>
    /// <element, realm, 0 - No>
    ///
    /// DNS Realm Name
    /// </summary>
    [XmlElement("realm")]
    public string Realm
    {
      get
      {
        return this.RealmField;
      }
      set
      {
        // This is the DNS realm name. Null leaves realm out.
        this.RealmField = value;
      }

    }

    /// <summary>
    /// <element, vserver name, 0 - No>
    ///
    /// Name of the vserver
    /// </summary>
    [XmlElement("vserver-name")]
    public string VserverName
    {
      get
      {
        return this.VserverNameField;
      }
      set
      {
        // This names the vserver the realm is configured for.
        this.VserverNameField = value;
      }

    }

  } // KerberosRealm
}
