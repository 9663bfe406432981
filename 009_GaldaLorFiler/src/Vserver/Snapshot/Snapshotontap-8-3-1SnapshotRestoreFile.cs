/*
 * Builds a snapshot-restore-file request from five strings and one optional bool, and declares an
 * empty result. Each string maps to its own element and is left out while null.
 * SpaceEfficientSplitDisabled is written only while SpaceEfficientSplitDisabledSpecified is true.
 */
namespace GaldaLor.Filer.Vserver.Snapshot
{
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("snapshot-restore-file")]
  public partial class SnapshotRestoreFile : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Snapshot.SnapshotRestoreFileResult>
  {
    private string PathField;
    private string RestorePathField;
    /// <summary>
    /// Snapshot and SnapshotInstanceUuid are independent strings. The class does not require either
    /// one or check that they agree, so the caller decides which to set.
    /// </summary>
    private string SnapshotField;
    private string SnapshotInstanceUuidField;
    private bool? SpaceEfficientSplitDisabledField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SpaceEfficientSplitDisabledSpecified;
    private string VolumeField;
    [System.Xml.Serialization.XmlElementAttribute("path")]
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
    
    [System.Xml.Serialization.XmlElementAttribute("restore-path")]
    public string RestorePath
    {
      get
      {
        return this.RestorePathField;
      }
      set
      {
        this.RestorePathField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("snapshot")]
    public string Snapshot
    {
      get
      {
        return this.SnapshotField;
      }
      set
      {
        this.SnapshotField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("snapshot-instance-uuid")]
    public string SnapshotInstanceUuid
    {
      get
      {
        return this.SnapshotInstanceUuidField;
      }
      set
      {
        this.SnapshotInstanceUuidField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("space-efficient-split-disabled")]
    public bool? SpaceEfficientSplitDisabled
    {
      get
      {
        return this.SpaceEfficientSplitDisabledField;
      }
      set
      {
        // The setter raises the flag on every assignment, so setting the property back to null
        // does not clear it. To stop the element being considered for output, set
        // SpaceEfficientSplitDisabledSpecified to false directly.
        this.SpaceEfficientSplitDisabledField = value;
        this.SpaceEfficientSplitDisabledSpecified = true;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("volume")]
    public string Volume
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
  }
  
  [System.Xml.Serialization.XmlRootAttribute("results")]
  public class SnapshotRestoreFileResult : GaldaLor.ApiResult
  {
  }
}
