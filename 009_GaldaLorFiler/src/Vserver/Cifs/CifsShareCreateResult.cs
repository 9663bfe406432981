/*
 * Reads a share creation reply, mapping its result child to a CifsShare record that stays null if
 * the reply lacks it.
 */
namespace GaldaLor.Filer.Vserver.Cifs
{
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Xml.Schema;

  [XmlRoot("results")]
  public partial class CifsShareCreateResult : GaldaLor.ApiResult
  {
    private CifsShare ResultField;
    [XmlElement("result")]
          public CifsShare Result
    {
      get { return this.ResultField; }
      set { this.ResultField = value; }
    }

  }
}
