/*
 * Sends one pathname string to nfs-exportfs-flush-cache; the result declares no fields of its own.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Nfs
{
  [XmlRoot("nfs-exportfs-flush-cache")]
  public class NfsExportfsFlushCache : NaApi<GaldaLor.Filer.Nfs.NfsExportfsFlushCacheResult> 
  {
    [XmlElement("pathname")]
    public string Pathname { get; set; }
  }  
  [XmlRoot("results")]
  public class NfsExportfsFlushCacheResult : ApiResult 
  {
  }  
}
