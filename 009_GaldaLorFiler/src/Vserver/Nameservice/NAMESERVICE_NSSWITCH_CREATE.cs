namespace GaldaLor.Filer.Vserver.Nameservice
{
  using global::System.Xml.Serialization;

  [XmlRoot("nameservice-nsswitch-create")]
  public partial class NameserviceNsswitchCreate : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Nameservice.NameserviceNsswitchCreateResult>
  {
    private string NameserviceDatabaseField;
    private string[] NameserviceSourcesField;
    private bool? ReturnRecordField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
    /// <summary>
    /// <attribute, nameservice database, 0 - No>
    ///
    /// Nameservice database name. Possible values:
    ///
    /// - "group" - Database for Unix group.
    /// - "passwd" - Database for Unix user.
    /// - "netgroup" - Database for Unix netgroup.
    /// - "hosts" - Database for List of hosts.
    /// - "namemap" - Database for UID/GID and windows user mapping.
    ///
    /// </summary>
    [XmlElement("nameservice-database")]
    public string NameserviceDatabase
    {
      get
      {
        return this.NameserviceDatabaseField;
      }
      set
      {
        // The value is a plain string, not an enum, so nothing on this side limits it to the
        // database names listed above. A misspelt name only fails at the server.
        this.NameserviceDatabaseField = value;
      }

    }

    /// <summary>
    /// <attribute, nameservice sources, 0 - No>
    ///
    /// Nameservice sources order. Possible values:
    ///
    /// - /ns-database-source-type/files - Servers will depend on local configuration files for nameservice data.
    /// - /ns-database-source-type/ldap - Server will use an LDAP server to retrieve nameservice data.
    /// - /ns-database-source-type/nis - Server will use an NIS server to retrieve nameservice data.
    ///
    /// </summary>
    [XmlArray("nameservice-sources")]
    [XmlArrayItem("nss-source-type")]
    public string[] NameserviceSources
    {
      get
      {
        return this.NameserviceSourcesField;
      }
      set
      {
        // Array order is kept as given in the XML and is the source order, so sort or deduplicate
        // only on purpose. A null array leaves nameservice-sources out entirely. An empty array
        // sends an empty element.
        this.NameserviceSourcesField = value;
      }

    }

    /// <summary>
    /// <attribute, return record, 0 - Yes, default: false>
    ///
    /// If this is set to "true", this API returns the
    /// nsswitch info created.
    ///
    /// </summary>
    [XmlElement("return-record")]
    public bool? ReturnRecord
    {
      get
      {
        return this.ReturnRecordField;
      }
      set
      {
        this.ReturnRecordField = value;
    // Assigning false still raises ReturnRecordSpecified, so the element is then sent rather than
    // left to its default.
    this.ReturnRecordSpecified = true;
      }

    }

  } // NameserviceNsswitchCreate

  [XmlRoot("results")]
  public partial class NameserviceNsswitchCreateResult : GaldaLor.ApiResult
  {
    private GaldaLor.Filer.Vserver.Nameservice.NamserviceNsswitchConfigInfo ResultField;
    /// <summary>
    /// <attribute, result, 0 - Yes>
    ///
    /// The nameservice namaservice
    /// source configuration created.
    ///
    /// </summary>
    [XmlElement("result")]
    public GaldaLor.Filer.Vserver.Nameservice.NamserviceNsswitchConfigInfo Result
    {
      get
      {
        return this.ResultField;
      }
      set
      {
        // This is filled only when ReturnRecord was true, so expect null after a plain create.
        this.ResultField = value;
      }

    }

  } // NameserviceNsswitchCreateResult
}
