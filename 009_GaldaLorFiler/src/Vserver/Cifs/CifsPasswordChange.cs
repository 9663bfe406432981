namespace GaldaLor.Filer.Vserver.Cifs
{
  using System.Xml.Serialization;
  using System.Xml.Schema;

  /// <summary>
  /// Change the machine account password with a DC.
  ///</summary>
  [XmlRoot("cifs-password-change")]
  public partial class CifsPasswordChange : GaldaLor.NaApi<CifsPasswordChangeResult>
  {
  }
}
