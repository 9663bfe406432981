/*
 * Calls nfs-stats-zero-stats with no parameters; neither the request nor the result declares any
 * members.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Nfs
{
  [XmlRoot("nfs-stats-zero-stats")]
  public class NfsStatsZeroStats : NaApi<GaldaLor.Filer.Nfs.NfsStatsZeroStatsResult> 
  {
  }  
  [XmlRoot("results")]
  public class NfsStatsZeroStatsResult : ApiResult 
  {
  }  
}
