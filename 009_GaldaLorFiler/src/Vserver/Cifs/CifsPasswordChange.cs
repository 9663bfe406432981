namespace GaldaLor.Filer.Vserver.Cifs
{
  using global::System.Xml.Serialization;
  using global::System.Xml.Schema;

  /// <summary>
  /// Change the machine account password with a DC.
  ///</summary>
  [XmlRoot("cifs-password-change")]
  public partial class CifsPasswordChange : GaldaLor.NaApi<CifsPasswordChangeResult>
  {
  }
}
