namespace GaldaLor.Filer.Vserver.Cifs
{
  using System.Xml.Serialization;
  using System.Xml.Schema;

  [XmlRoot("results")]
  public partial class CifsPasswordChangeResult : GaldaLor.ApiResult
  {
  }
}
