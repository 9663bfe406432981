/*
 * Builds the snapmirror-resync request, bound through NaApi<SnapmirrorResyncResult> to the result
 * type its reply is read into. Each side's cluster, vserver, volume and location are plain
 * strings, and any left null are left out of the serialized XML. The three value-typed options,
 * MaxTransferRate, Preserve and QuickResync, are written only when their XmlIgnore'd Specified
 * flag is true, and the setters are what raise those flags.
 */
namespace GaldaLor.Filer.Cluster.Snapmirror {
    using global::System.Xml.Serialization;


    [XmlRoot("snapmirror-resync")]
    public partial class SnapmirrorResync : NaApi<SnapmirrorResyncResult> {
      private string DestinationClusterField;
      private string DestinationLocationField;
      private string DestinationVolumeField;
      private string DestinationVserverField;
      private long? MaxTransferRateField;
      /// <summary>
      /// XmlSerializer pairs this flag with MaxTransferRate by name, so renaming either member
      /// alone breaks the pairing.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
      private bool? PreserveField;
      [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PreserveSpecified;
      private bool? QuickResyncField;
      [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool QuickResyncSpecified;
      private string SourceClusterField;
      private string SourceLocationField;
      /// <summary>
      /// SourceSnapshot is plain text with no check here; null omits the element.
      /// </summary>
      private string SourceSnapshotField;
      private string SourceVolumeField;
      private string SourceVserverField;
      /// <summary>
      /// TransferPriority is free text; nothing here limits it to particular values.
      /// </summary>
      private string TransferPriorityField;
      [XmlElement("destination-cluster")]
      public string DestinationCluster {
          get{return  this.DestinationClusterField; }
          set{this.DestinationClusterField = value;  }
      }
      [XmlElement("destination-location")]
      public string DestinationLocation {
          get{return  this.DestinationLocationField; }
          set{this.DestinationLocationField = value;  }
      }
      [XmlElement("destination-volume")]
      public string DestinationVolume {
          get{return  this.DestinationVolumeField; }
          set{this.DestinationVolumeField = value;  }
      }
      [XmlElement("destination-vserver")]
      public string DestinationVserver {
          get{return  this.DestinationVserverField; }
          set{this.DestinationVserverField = value;  }
      }
      [XmlElement("max-transfer-rate")]
      public long? MaxTransferRate {
          get{return  this.MaxTransferRateField; }
          // The flag is raised on every assignment, including null, and only clearing the public
          // field by hand takes the element back out.
          set{this.MaxTransferRateField = value;  MaxTransferRateSpecified = true;}
      }
      [XmlElement("preserve")]
      public bool? Preserve {
          get{return  this.PreserveField; }
          // An untouched Preserve leaves PreserveSpecified false, so no preserve element is
          // written at all.
          set{this.PreserveField = value;  PreserveSpecified = true;}
      }
      [XmlElement("quick-resync")]
      public bool? QuickResync {
          get{return  this.QuickResyncField; }
          set{this.QuickResyncField = value;  QuickResyncSpecified = true;}
      }
      [XmlElement("source-cluster")]
      public string SourceCluster {
          get{return  this.SourceClusterField; }
          set{this.SourceClusterField = value;  }
      }
      [XmlElement("source-location")]
      public string SourceLocation {
          get{return  this.SourceLocationField; }
          set{this.SourceLocationField = value;  }
      }
      [XmlElement("source-snapshot")]
      public string SourceSnapshot {
          get{return  this.SourceSnapshotField; }
          set{this.SourceSnapshotField = value;  }
      }
      [XmlElement("source-volume")]
      public string SourceVolume {
          get{return  this.SourceVolumeField; }
          set{this.SourceVolumeField = value;  }
      }
      [XmlElement("source-vserver")]
      public string SourceVserver {
          get{return  this.SourceVserverField; }
          set{this.SourceVserverField = value;  }
      }
      [XmlElement("transfer-priority")]
      public string TransferPriority {
          get{return  this.TransferPriorityField; }
          set{this.TransferPriorityField = value;  }
      }
    }
}
