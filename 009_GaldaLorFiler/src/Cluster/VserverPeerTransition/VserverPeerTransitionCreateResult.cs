/*
 * Reads the reply of a peer transition create call, mapping its single result child to a
 * VserverPeerTransitionInfo record that stays null when the reply leaves it out.
 */
namespace GaldaLor.Filer.Cluster.VserverPeerTransition
{
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.Xml.Schema;

  [XmlRoot("results")]
  public partial class VserverPeerTransitionCreateResult : GaldaLor.ApiResult
  {
    private VserverPeerTransitionInfo ResultField;
    [XmlElement("result")]
          public VserverPeerTransitionInfo Result
    {
      get { return this.ResultField; }
      set { this.ResultField = value; }
    }

  }
}
