namespace GaldaLor.Filer.Vserver.Lun
{
  using global::System.Xml.Serialization;

  [XmlRoot("lun-map-add-reporting-nodes")]
  public partial class LunMapAddReportingNodes : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Lun.LunMapAddReportingNodesResult>
  {
    private bool? AllField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllSpecified;
    private string DestinationAggregateField;
    private string DestinationVolumeField;
    private string IgroupField;
    private string[] NodesField;
    private string PathField;
    /// <summary>
    /// <attribute, all, 0 - Yes, default: false>
    ///
    /// Set to 'true' to add all existing nodes in the
    /// cluster that have valid LIFs in the SVM reachable through Initiator group's Portset.
    /// Exactly one of 'nodes' or 'all' parameter is to be set.
    ///
    /// </summary>
    [XmlElement("all")]
    public bool? All
    {
      get
      {
        return this.AllField;
      }
      set
      {
        this.AllField = value;
    // Exactly one of All or Nodes may be given. Assigning even false raises AllSpecified, so leave
    // All untouched when listing Nodes.
    this.AllSpecified = true;
      }

    }

    /// <summary>
    /// <attribute, destination aggregate, 0 - No>
    ///
    /// If the LUN needs to be relocated, a
    /// destination aggregate could be specified
    /// for relocation. Please note that specifying
    /// a destination-volume and a destination-
    /// aggregate are mutually exclusive and should
    /// be
    /// treated as different operations.
    ///
    /// </summary>
    [XmlElement("destination-aggregate")]
    public string DestinationAggregate
    {
      get
      {
        return this.DestinationAggregateField;
      }
      set
      {
        // This is mutually exclusive with DestinationVolume, so set at most one of the two. Null
        // omits the element.
        this.DestinationAggregateField = value;
      }

    }

    /// <summary>
    /// <attribute, destination volume, 0 - No>
    ///
    /// If the LUN needs to be relocated, a
    /// destination volume could be specified for
    /// relocation. Please note that specifying a
    /// destination-volume and a destination-
    /// aggregate are mutually exclusive and should
    /// be
    /// treated as different operations.
    ///
    /// </summary>
    [XmlElement("destination-volume")]
    public string DestinationVolume
    {
      get
      {
        return this.DestinationVolumeField;
      }
      set
      {
        // This is mutually exclusive with DestinationAggregate, so set at most one of the two.
        this.DestinationVolumeField = value;
      }

    }

    /// <summary>
    /// <attribute, igroup, 0 - Yes>
    ///
    /// Name of the igroup that needs to be
    /// modified with additional LIFs local to
    /// the added reporting node.
    ///
    /// </summary>
    [XmlElement("igroup")]
    public string Igroup
    {
      get
      {
        return this.IgroupField;
      }
      set
      {
        // This names the igroup that gains LIFs local to each added node. It is required.
        this.IgroupField = value;
      }

    }

    /// <summary>
    /// <attribute, nodes, 0 - No>
    ///
    /// The list of named nodes (also called
    /// storage-controllers) to be added
    ///
    /// </summary>
    [XmlArray("nodes")]
    [XmlArrayItem("filer-id")]
    public string[] Nodes
    {
      get
      {
        return this.NodesField;
      }
      set
      {
        // Each entry becomes a filer-id element under nodes. A null array omits nodes entirely,
        // while an empty array still sends an empty nodes element.
        this.NodesField = value;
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
        this.PathField = value;
      }

    }

  } // LunMapAddReportingNodes

  /// <summary>
  /// This adds no members beyond GaldaLor.ApiResult. It is not partial.
  /// </summary>
  [XmlRoot("results")]
  public class LunMapAddReportingNodesResult : GaldaLor.ApiResult
  {
  } // LunMapAddReportingNodesResult
}
