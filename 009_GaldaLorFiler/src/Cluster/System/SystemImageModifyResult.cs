namespace GaldaLor.Filer.Cluster.System
{
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.Xml.Schema;

  [XmlRoot("results")]
  public partial class SystemImageModifyResult : GaldaLor.ApiResult
  {
  }
}
