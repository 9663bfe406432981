namespace GaldaLor.Filer.Vserver.Cifs
{
  using global::System.Xml.Serialization;
  using global::System.Xml.Schema;

  [XmlRoot("results")]
  public partial class CifsPasswordChangeResult : GaldaLor.ApiResult
  {
  }
}
