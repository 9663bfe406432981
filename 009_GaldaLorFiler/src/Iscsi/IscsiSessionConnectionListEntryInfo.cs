namespace GaldaLor.Filer.Iscsi {
    using System = global::System;
using System;
using global::System.Xml.Serialization;
using GaldaLor;

/// <summary>Information on an iSCSI session connection</summary>
[XmlRoot("iscsi-session-connection-list-entry-info")]
public class IscsiSessionConnectionListEntryInfo: NaSerializable {
    /// <summary>
    /// Authentication method used during login (one of 'none', 'CHAP', 'SRP',
    /// 'KRB5', 'SPKM1',
    /// 'SPKM2', 'SPKME').
    /// </summary>
  [XmlElement("authentication-method")]
    public string AuthenticationMethod { get; set; }

    /// <summary>
    /// Unique identifier of session connection in decimal.
    /// </summary>
  [XmlElement("connection-id")]
    public System.Nullable<int> ConnectionId { get; set; }

    /// <summary>
    /// Indicates whether or not the data digest checking is enabled for the
    /// connection.
    /// </summary>
  [XmlElement("data-digest-enabled")]
    public System.Nullable<bool> DataDigestEnabled { get; set; }

    /// <summary>
    /// Indicates whether or not the header digest checking is enabled for the
    /// connection.
    /// </summary>
  [XmlElement("header-digest-enabled")]
    public System.Nullable<bool> HeaderDigestEnabled { get; set; }

    /// <summary>
    /// Maximum data segment length in bytes of the iSCSI protocol data unit that
    /// can be received by the initiator in an iSCSI PDU in decimal.
    /// </summary>
  [XmlElement("initiator-max-rcv-data-segment-length")]
    public System.Nullable<int> InitiatorMaxRcvDataSegmentLength { get; set; }

    /// <summary>
    /// Interface name in this totally qualified form:
    /// &lt;literal&gt;&lt;a href=&quot;dt_netif_name&#35;NETIF_NAME&quot;&gt;NETIF_NAME&lt;&sol;a&gt;&lt;&sol;literal&gt;
    /// :&lt;literal&gt;&lt;a href=&quot;dt_vif_alias&#35;VIF_ALIAS&quot;&gt;VIF_ALIAS&lt;&sol;a&gt;&lt;&sol;literal&gt;.
    /// </summary>
  [XmlElement("interface-name")]
    public string InterfaceName { get; set; }

    /// <summary>Local IP address in numbers-and-dots notation</summary>
  [XmlElement("local-ip-address")]
    public string LocalIpAddress { get; set; }

    /// <summary>Local IP port number in decimal</summary>
  [XmlElement("local-ip-port")]
    public System.Nullable<int> LocalIpPort { get; set; }

    /// <summary>
    /// Current size in bytes of the receive window for this connection in
    /// decimal.
    /// </summary>
  [XmlElement("rcv-window-size")]
    public System.Nullable<int> RcvWindowSize { get; set; }

    /// <summary>Remote IP address in numbers-and-dots notation</summary>
  [XmlElement("remote-ip-address")]
    public string RemoteIpAddress { get; set; }

    /// <summary>Remote IP port number in decimal</summary>
  [XmlElement("remote-ip-port")]
    public System.Nullable<int> RemoteIpPort { get; set; }

    /// <summary>
    /// Maximum data segment length in bytes of the iSCSI protocol data unit that
    /// can be received by the target in an iSCSI PDU in decimal.
    /// </summary>
  [XmlElement("target-max-rcv-data-segment-length")]
    public System.Nullable<int> TargetMaxRcvDataSegmentLength { get; set; }
} }
