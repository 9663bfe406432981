/*
 * Builds a disk-sanown-list-info request from two optional strings and reads its reply into an
 * array of DiskSanownDetailInfo items.
 */
namespace GaldaLor.Filer.Disk
{
  using System = global::System;
  [System.Xml.Serialization.XmlRootAttribute("disk-sanown-list-info")]
  public partial class DiskSanownListInfo : GaldaLor.NaApi<GaldaLor.Filer.Disk.DiskSanownListInfoResult>
  {
    private string DiskField;
    private string OwnershipTypeField;
    /// <summary>
    /// Both request strings are omitted from the XML when null. An instance with nothing set
    /// therefore serializes as an empty element.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("disk")]
    public string Disk
    {
      get
      {
        return this.DiskField;
      }
      set
      {
        this.DiskField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("ownership-type")]
    public string OwnershipType
    {
      get
      {
        return this.OwnershipTypeField;
      }
      set
      {
        this.OwnershipTypeField = value;
      }
    }
  }
  
  [System.Xml.Serialization.XmlRootAttribute("results")]
  public partial class DiskSanownListInfoResult : GaldaLor.ApiResult
  {
    private DiskSanownDetailInfo[] DiskSanownDetailsField;
    /// <summary>
    /// Items are read from disk-sanown-detail-info children of the disk-sanown-details wrapper.
    /// Without the wrapper the array stays null.
    /// </summary>
    [System.Xml.Serialization.XmlArrayItemAttribute("disk-sanown-detail-info")]
    [System.Xml.Serialization.XmlArray("disk-sanown-details")]
    public DiskSanownDetailInfo[] DiskSanownDetails
    {
      get
      {
        return this.DiskSanownDetailsField;
      }
      set
      {
        this.DiskSanownDetailsField = value;
      }
    }
  }
}
