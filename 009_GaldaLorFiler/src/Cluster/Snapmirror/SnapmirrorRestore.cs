/*
 * Builds the snapmirror-restore request for XmlSerializer, and NaApi<SnapmirrorRestoreResult> ties
 * it to the result type its reply is read into. Each parameter is a private backing field behind a
 * public property mapped to one kebab-case child element. String and array parameters drop out of
 * the XML while null. The five value-typed options instead rely on a public XxxSpecified flag,
 * which XmlSerializer finds by name to decide whether to write the element. Only the property
 * setters raise those flags here, so an option reaches the request once it has been assigned.
 */
namespace GaldaLor.Filer.Cluster.Snapmirror {
    using global::System.Xml.Serialization;


    [XmlRoot("snapmirror-restore")]
    public partial class SnapmirrorRestore : NaApi<SnapmirrorRestoreResult> {
      private bool? CleanUpFailureField;
      /// <summary>
      /// XmlIgnore keeps the flag itself out of the XML. It stays false until CleanUpFailure is
      /// assigned, and setting it back to false by hand drops the element again.
      /// </summary>
      [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CleanUpFailureSpecified;
      private bool? CreateCheckSnapshotField;
      [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CreateCheckSnapshotSpecified;
      private string DestinationClusterField;
      private string DestinationLocationField;
      private string DestinationVolumeField;
      private string DestinationVserverField;
      private bool? DisableStorageEfficiencyField;
      [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DisableStorageEfficiencySpecified;
      /// <summary>
      /// No range check is made on the rate; any long assigned, zero or negative included, is
      /// written as given.
      /// </summary>
      private long? MaxTransferRateField;
      [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
      /// <summary>
      /// The location strings and the cluster, vserver and volume strings on each side are
      /// independent properties; this class requires none of them and checks no combination.
      /// </summary>
      private string[] RestoreFileListField;
      private string SourceClusterField;
      private string SourceLocationField;
      private string SourceSnapshotField;
      private string SourceVolumeField;
      private string SourceVserverField;
      private string TransferPriorityField;
      /// <summary>
      /// Tries is held as text, so no parsing or bounds check happens on this side.
      /// </summary>
      private string TriesField;
      private bool? UseNetworkCompressionField;
      [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseNetworkCompressionSpecified;
      [XmlElement("clean-up-failure")]
      public bool? CleanUpFailure {
          get{return  this.CleanUpFailureField; }
          // The flag is raised on every assignment, null included, so once touched the option is
          // no longer skipped on account of its flag.
          set{this.CleanUpFailureField = value;  CleanUpFailureSpecified = true;}
      }
      [XmlElement("create-check-snapshot")]
      public bool? CreateCheckSnapshot {
          get{return  this.CreateCheckSnapshotField; }
          set{this.CreateCheckSnapshotField = value;  CreateCheckSnapshotSpecified = true;}
      }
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
      [XmlElement("disable-storage-efficiency")]
      public bool? DisableStorageEfficiency {
          get{return  this.DisableStorageEfficiencyField; }
          set{this.DisableStorageEfficiencyField = value;  DisableStorageEfficiencySpecified = true;}
      }
      [XmlElement("max-transfer-rate")]
      public long? MaxTransferRate {
          get{return  this.MaxTransferRateField; }
          set{this.MaxTransferRateField = value;  MaxTransferRateSpecified = true;}
      }
      /// <summary>
      /// Written as a restore-file-list wrapper with one snapmirror-file-path child per entry, so
      /// two paths give two children; a null array omits the wrapper entirely.
      /// </summary>
      [XmlArray("restore-file-list"), XmlArrayItem("snapmirror-file-path")]
      public string[] RestoreFileList {
          get { return RestoreFileListField; }
          set { RestoreFileListField = value; }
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
      [XmlElement("tries")]
      public string Tries {
          get{return  this.TriesField; }
          set{this.TriesField = value;  }
      }
      [XmlElement("use-network-compression")]
      public bool? UseNetworkCompression {
          get{return  this.UseNetworkCompressionField; }
          set{this.UseNetworkCompressionField = value;  UseNetworkCompressionSpecified = true;}
      }
    }
}
