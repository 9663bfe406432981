namespace GaldaLor.Filer.Vserver.Cifs
{
  using System.Xml.Serialization;
  using System.Xml;
  using System.Xml.Schema;

  [XmlRoot("results")]
  public partial class CifsShareCreateResult : GaldaLor.ApiResult
  {
    /// <summary>
    /// Maps the &lt;result&gt; child of the &lt;results&gt; root to a CifsShare.
    /// </summary>
    [XmlElement("result")]
          public CifsShare Result
    {
      get { return this.ResultField; }
      set { this.ResultField = value; }
    }

  }
}
