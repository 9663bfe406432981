/*
 * Request for nfs-exportfs-load-exports with one optional persistent-only flag. If the flag is
 * never assigned, the request carries no child elements of its own.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Nfs
{
  [XmlRoot("nfs-exportfs-load-exports")]
  public partial class NfsExportfsLoadExports : NaApi<GaldaLor.Filer.Nfs.NfsExportfsLoadExportsResult> 
  {
    private bool? PersistentOnlyField;
    /// <summary>
    /// The PersistentOnly setter sets this flag, and the flag is what makes XmlSerializer include
    /// persistent-only.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PersistentOnlySpecified;
    [XmlElement("persistent-only")]
    public bool?  PersistentOnly
    {
      get { return PersistentOnlyField; }
      set
      {
        PersistentOnlyField = value;
        PersistentOnlySpecified = true;
      }
    }
  }  
  [XmlRoot("results")]
  public class NfsExportfsLoadExportsResult : ApiResult 
  {
  }  
}
