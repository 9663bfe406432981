namespace GaldaLor.Filer.Vserver.ActiveDirectory
{
  using System.Xml.Serialization;
  using System.Xml.Schema;

  [XmlRoot("results")]
  public partial class ActiveDirectoryAccountModifyResult : GaldaLor.ApiResult
  {
  }
}
