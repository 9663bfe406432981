namespace GaldaLor.Filer.Vserver.Lun
{
  using global::System.Xml.Serialization;

  [XmlRoot("lun-map")]
  public partial class LunMap : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Lun.LunMapResult>
  {
    private string AdditionalReportingNodeField;
    private bool? ForceField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
    private string InitiatorGroupField;
    private int? LunIdField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunIdSpecified;
    private string PathField;
    /// <summary>
    /// <attribute, additional reporting node, 0 - No>
    ///
    /// There has been a trend to configure the host
    /// multipaths to include paths through high-
    /// availability (HA) pair nodes. In this scenario,
    /// LUN maps must include the HA pair nodes as
    /// LUN-reporting nodes, in addition to the LUN-
    /// owning node. In other words, LUN must be
    /// mapped to additional LIFs that belong to the
    /// LUN-owning node as well as the partner node.
    /// The reporting-nodes sub-API
    /// "lun-map-list-info" can help list the LUN's
    /// reporting nodes.
    /// If this boolean attribute is set to "true",
    /// then the system will automatically identify
    /// and add all additional local LIFs (not owned
    /// by the LUN owner) in the target SVMs nodes
    /// that are part of the Initiator group's portSet
    /// and have Fibre Channel protocol enabled (for
    /// FC LIFs) or iscsi protocol enabled (for iSCSI
    /// LIFs).
    /// At a later point in time, ONTAP also sources
    /// configuration data from the add-on LIFs and
    /// creates LIF accessible Initiator groups on
    /// the partner node. These Initiator groups
    /// (with the same name) are aligned in terms of
    /// LUN ID mapping which is crucial for host's
    /// multi-path behavior.
    ///
    /// </summary>
    [XmlElement("additional-reporting-node")]
    public string AdditionalReportingNode
    {
      get
      {
        return this.AdditionalReportingNodeField;
      }
      set
      {
        // The property is typed string although described as a boolean, so the literal text is
        // sent. Use "true" to have the extra local LIFs added automatically.
        this.AdditionalReportingNodeField = value;
      }

    }

    /// <summary>
    /// <attribute, force, 0 - No, default: false>
    ///
    /// Normally, the API checks to see if the
    /// LUN is degraded or marked foreign before
    /// allowing a new map to be created. If this
    /// boolean is set to "true", degraded or
    /// foreign LUNs can be mapped.
    ///
    /// </summary>
    [XmlElement("force")]
    public bool? Force
    {
      get
      {
        return this.ForceField;
      }
      set
      {
        this.ForceField = value;
    // Assigning false still raises ForceSpecified, which sends an explicit force=false.
    this.ForceSpecified = true;
      }

    }

    /// <summary>
    /// <attribute, initiator group, 0 - Yes>
    ///
    /// The name of the initiator group to map
    /// the LUN to.  Only name is required, the
    /// other attributes are ignored.
    ///
    /// </summary>
    [XmlElement("initiator-group")]
    public string InitiatorGroup
    {
      get
      {
        return this.InitiatorGroupField;
      }
      set
      {
        this.InitiatorGroupField = value;
      }

    }

    /// <summary>
    /// <attribute, lun id, 0 - No>
    ///
    /// The desired LUN ID for the mapping.
    ///
    /// This can be 0 to 255, or any value between
    /// the value specified in the option
    /// <code>lun.mapping.minvalueavailable</code>
    /// and
    /// 8192.  If not set (or set to -1),
    /// the LUN gets the next LUN id available
    /// from 0 to 255.
    ///
    /// Any value between 256 and 8192 can be
    /// specified if igroup or any of its nested
    /// igroups already has a LUN with an ID
    /// between 256 and 8192.
    ///
    /// </summary>
    [XmlElement("lun-id")]
    public int? LunId
    {
      get
      {
        return this.LunIdField;
      }
      set
      {
        this.LunIdField = value;
    // Valid IDs are 0 to 255. IDs from 256 to 8192 are allowed only when the igroup or a nested
    // igroup already holds one in that range. Null or -1 lets the server pick from 0 to 255.
    // Assigning null still raises LunIdSpecified.
    this.LunIdSpecified = true;
      }

    }

    /// <summary>
    /// <attribute, path, 0 - Yes>
    ///
    /// The path of the LUN
    ///
    /// </summary>
    [XmlElement("path")]
    public string Path
    {
      get
      {
        return this.PathField;
      }
      set
      {
        // This is the path of the LUN being mapped, which is required.
        this.PathField = value;
      }

    }

  } // LunMap

  [XmlRoot("results")]
  public partial class LunMapResult : GaldaLor.ApiResult
  {
    private int? LunIdAssignedField;
    /// <summary>
    /// <attribute, lun id assigned, 0 - No>
    ///
    /// The LUN ID assigned to the LUN.
    ///
    /// </summary>
    [XmlElement("lun-id-assigned")]
    public int? LunIdAssigned
    {
      get
      {
        return this.LunIdAssignedField;
      }
      set
      {
        // This is the ID the server actually used. Record it whenever LunId was left to the
        // server.
        this.LunIdAssignedField = value;
      }

    }

  } // LunMapResult
}
