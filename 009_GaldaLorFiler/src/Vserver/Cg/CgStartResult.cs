namespace GaldaLor.Filer.Vserver.Cg
{
  using System.Xml.Serialization;
  using System.Xml;
  using System.Xml.Schema;

  [XmlRoot("results")]
  public partial class CgStartResult : GaldaLor.ApiResult
  {
    /// <summary>
    /// Read from &lt;cg-id&gt;. The summary says a cg-end must follow to complete the operation.
    /// </summary>
    [XmlElement("cg-id")]
          public long? CgId
    {
      get { return this.CgIdField; }
      set { this.CgIdField = value; }
    }

  }
}
