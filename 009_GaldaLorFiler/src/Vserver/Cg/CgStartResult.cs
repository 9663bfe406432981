/*
 * Reads the cg-start reply, whose only mapped value is the cg-id number; it is null when that
 * element is absent.
 */
namespace GaldaLor.Filer.Vserver.Cg
{
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Xml.Schema;

  [XmlRoot("results")]
  public partial class CgStartResult : GaldaLor.ApiResult
  {
    private long? CgIdField;
    [XmlElement("cg-id")]
          public long? CgId
    {
      get { return this.CgIdField; }
      set { this.CgIdField = value; }
    }

  }
}
