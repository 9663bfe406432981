using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Nameservice {
  ///<summary>
  /// <p>
  /// Contains NIS statistics for each NIS server bound to a Vserver.
  /// </p>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Nameservice" />
  ///
  ///<summary>
  [XmlRoot("nameservice-nis-statistics")]
  public partial class NameserviceNisStatistics: NaSerializable {
    private decimal AvgRttField;
    private decimal LookupsField;
    private decimal MaxRttField;
    private decimal MinRttField;
    private string NodeField;
    private decimal NumEntryNotFoundField;
    private decimal NumRtxField;
    private string ServerField;
    private decimal TotalRttField;
    private string VserverField;
    /// <summary>
    ///  <p>
    /// Average RTT (round trip time), in microseconds, to respond to an NIS server
    /// request.
    ///  </p>
    /// </summary>
    [XmlElement("avg-rtt")]
    public decimal AvgRtt {
      get {
        // RTT values are in microseconds, so 1500 means 1.5 ms. These are plain decimals with no
        // Specified flag, so a missing element reads as 0, which cannot be told apart from a
        // measured zero.
        return AvgRttField;
      }
      set {
        AvgRttField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// Number of successful NIS server requests.
    ///  </p>
    /// </summary>
    [XmlElement("lookups")]
    public decimal Lookups {
      get {
        // Counts successful requests only. Total-rtt sums the round trip time of these same
        // successful requests.
        return LookupsField;
      }
      set {
        LookupsField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// The maximum RTT (round trip time), in microseconds, to respond to an NIS
    /// server request.
    ///  </p>
    /// </summary>
    [XmlElement("max-rtt")]
    public decimal MaxRtt {
      get {
        return MaxRttField;
      }
      set {
        MaxRttField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// The minimum RTT (round trip time), in microseconds, to respond to an NIS
    /// server request.
    ///  </p>
    /// </summary>
    [XmlElement("min-rtt")]
    public decimal MinRtt {
      get {
        return MinRttField;
      }
      set {
        MinRttField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// Name of the node that the statistics are associated with.
    ///  </p>
    /// </summary>
    [XmlElement("node")]
    public string Node {
      get {
        return NodeField;
      }
      set {
        NodeField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// Number of requests responded with an "no-entry" reply from the NIS
    /// server.
    ///  </p>
    /// </summary>
    [XmlElement("num-entry-not-found")]
    public decimal NumEntryNotFound {
      get {
        // Counts "no-entry" replies from the NIS server and is kept apart from lookups.
        return NumEntryNotFoundField;
      }
      set {
        NumEntryNotFoundField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// Total number of re-transmissions required to complete failed and
    /// successful NIS server requests.
    ///  </p>
    /// </summary>
    [XmlElement("num-rtx")]
    public decimal NumRtx {
      get {
        // Sums retransmissions over both failed and successful requests, so it can exceed the
        // number of lookups.
        return NumRtxField;
      }
      set {
        NumRtxField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// NIS server address.
    ///  </p>
    /// </summary>
    [XmlElement("server")]
    public string Server {
      get {
        return ServerField;
      }
      set {
        ServerField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// Total RTT (round trip time), in microseconds, of successful NIS server
    /// requests.
    ///  </p>
    /// </summary>
    [XmlElement("total-rtt")]
    public decimal TotalRtt {
      get {
        return TotalRttField;
      }
      set {
        TotalRttField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// Name of the Vserver
    ///  </p>
    /// </summary>
    [XmlElement("vserver")]
    public string Vserver {
      get {
        // Each record holds statistics for one NIS server bound to this Vserver, as seen from the
        // given node.
        return VserverField;
      }
      set {
        VserverField = value;
      }
    }
  }
}
