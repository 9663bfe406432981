namespace GaldaLor.Filer.Vserver.ActiveDirectory
{
  using global::System.Xml.Serialization;
  using global::System.Xml.Schema;

  [XmlRoot("results")]
  public partial class ActiveDirectoryAccountModifyResult : GaldaLor.ApiResult
  {
  }
}
