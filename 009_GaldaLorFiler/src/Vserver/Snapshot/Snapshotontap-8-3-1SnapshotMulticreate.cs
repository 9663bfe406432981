/*
 * Builds a snapshot-multicreate request that names one snapshot, a list of volumes and a cleanup
 * flag. It reads back a result with an overall status and two per-volume arrays. Cleanup and
 * Status are nullable bools, written only when their Specified flags are true. Each array uses a
 * wrapper element holding one item element per entry.
 */
namespace GaldaLor.Filer.Vserver.Snapshot
{
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("snapshot-multicreate")]
  public partial class SnapshotMulticreate : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Snapshot.SnapshotMulticreateResult>
  {
    private bool? CleanupField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CleanupSpecified;
    private string SnapshotField;
    private string[] VolumeNamesField;
    [System.Xml.Serialization.XmlElementAttribute("cleanup")]
    public bool? Cleanup
    {
      get
      {
        return this.CleanupField;
      }
      set
      {
        this.CleanupField = value;
        // Assigning false still raises CleanupSpecified, so a cleanup element with false is
        // written. Only a property that is never assigned keeps the element out.
        this.CleanupSpecified = true;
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
    
    /// <summary>
    /// An empty VolumeNames array writes an empty volume-names wrapper, while null writes no
    /// wrapper at all.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute("volume-name")]
    [System.Xml.Serialization.XmlArray("volume-names")]
    public string[] VolumeNames
    {
      get
      {
        return this.VolumeNamesField;
      }
      set
      {
        this.VolumeNamesField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlRootAttribute("results")]
  public partial class SnapshotMulticreateResult : GaldaLor.ApiResult
  {
    private bool? StatusField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StatusSpecified;
    private VolumeError[] VolumeErrorsField;
    private VolumeIsSnapcreated[] VolumeIsSnapcreatedListField;
    [global::System.Xml.Serialization.XmlElementAttribute("status")]
    public bool? Status
    {
      get
      {
        return this.StatusField;
      }
      set
      {
        this.StatusField = value;
        this.StatusSpecified = true;
      }
    }
    
    /// <summary>
    /// VolumeErrors and VolumeIsSnapcreatedList are separate arrays, and nothing in this class
    /// links an entry in one to an entry in the other by index.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute("volume-error")]
    [System.Xml.Serialization.XmlArray("volume-errors")]
    public VolumeError[] VolumeErrors
    {
      get
      {
        return this.VolumeErrorsField;
      }
      set
      {
        this.VolumeErrorsField = value;
      }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("volume-is-snapcreated")]
    [System.Xml.Serialization.XmlArray("volume-is-snapcreated-list")]
    public VolumeIsSnapcreated[] VolumeIsSnapcreatedList
    {
      get
      {
        return this.VolumeIsSnapcreatedListField;
      }
      set
      {
        this.VolumeIsSnapcreatedListField = value;
      }
    }
  }
}
