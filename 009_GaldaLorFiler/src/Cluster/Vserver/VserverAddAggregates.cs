namespace GaldaLor.Filer.Cluster.Vserver
{
  using global::System;
  using global::System.Diagnostics;
  using global::System.Xml.Serialization;
  using global::System.Xml;
  using global::System.Collections;
  using global::System.Xml.Schema;

  /// <remarks>
  ///Add a list of aggregates which the data-vserver will
 ///use to create some of its volumes. <br/> This
 ///API is typically used when setting up a data-vserver; if
 ///no aggregates are assigned to the data-vserver, <br/>
 ///volume-delegated root creation with the mirror-root-volumes will result in
 ///root mirror being also
 ///created locally.
  ///</remarks>
  [XmlRoot("vserver-add-aggregates")]
  public partial class VserverAddAggregates : GaldaLor.NaApi<VserverAddAggregatesResult>
  {
    private string VserverNameField;
    private string[] AggrListField;
    /// <summary>
    /// Names the data-vserver that receives the aggregates listed in AggrList.
    /// </summary>
    [XmlElement("vserver-name")]
          public string VserverName
    {
      get { return this.VserverNameField; }
      set { this.VserverNameField = value; }
    }
    /// <summary>
    /// Written as &lt;aggr-list&gt; with one &lt;aggr-name&gt; child per string, in array order.
    /// Two names give two children.
    /// </summary>
    [global::System.Xml.Serialization.XmlArrayItemAttribute("aggr-name")]
    [global::System.Xml.Serialization.XmlArray("aggr-list")]
          public string[] AggrList
    {
      get { return this.AggrListField; }
      set { this.AggrListField = value; }
    }

  }
}
