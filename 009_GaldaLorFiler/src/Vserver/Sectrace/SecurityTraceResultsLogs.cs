namespace GaldaLor.Filer.Vserver.Sectrace {
using global::System.Xml.Serialization;
/// <summary>
/// Security trace log message
/// </summary>
[XmlRootAttribute("security-trace-results-logs")]
public partial class SecurityTraceResultsLogs : GaldaLor.NaSerializable {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IndexSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SeqnumSpecified;

    /// <summary>
    /// Client IP address
    /// </summary>
    [XmlElement("client-ip")]
    public string ClientIp {
        get { return this.ClientIpField; }
        set { this.ClientIpField = value; }
    }
    private string ClientIpField;

    /// <summary>
    /// FilerView filter entry number
    /// </summary>
    [XmlElement("index")]
    public long? Index {
        // Entry number of the filter that matched. It is null when the element is absent.
        get { return this.IndexField; }
        set {
            this.IndexField = value;
            this.IndexSpecified = true;
        }
    }
    private long? IndexField;

    /// <summary>
    /// Timestamp
    /// </summary>
    [XmlElement("keytime")]
    public int Keytime {
        // Non-nullable with no specified flag. When the element is missing the value stays 0,
        // which cannot be told apart from a real zero timestamp.
        get { return this.KeytimeField; }
        set { this.KeytimeField = value; }
    }
    private int KeytimeField;

    /// <summary>
    /// Node Name
    /// </summary>
    [XmlElement("node")]
    public string Node {
        get { return this.NodeField; }
        set { this.NodeField = value; }
    }
    private string NodeField;

    /// <summary>
    /// Path which requires NTFS permission checking
    /// </summary>
    [XmlElement("path")]
    public string Path {
        get { return this.PathField; }
        set { this.PathField = value; }
    }
    private string PathField;

    /// <summary>
    /// NTFS security checking result - &quot;allow&quot; if allowed or &quot;deny&quot; if not allowed
    /// </summary>
    [XmlElement("result")]
    public string Result {
        // Expected "allow" or "deny". Any other text is kept unchanged, since this is a plain
        // string.
        get { return this.ResultField; }
        set { this.ResultField = value; }
    }
    private string ResultField;

    /// <summary>
    /// Volume/Qtree security style - &quot;ntfs&quot; or &quot;unix&quot;
    /// </summary>
    [XmlElement("security-style")]
    public string SecurityStyle {
        get { return this.SecurityStyleField; }
        set { this.SecurityStyleField = value; }
    }
    private string SecurityStyleField;

    /// <summary>
    /// Log message sequence number
    /// </summary>
    [XmlElement("seqnum")]
    public decimal? Seqnum {
        // Held as decimal rather than long, so sequence numbers beyond the long range still
        // deserialize.
        get { return this.SeqnumField; }
        set {
            this.SeqnumField = value;
            this.SeqnumSpecified = true;
        }
    }
    private decimal? SeqnumField;

    /// <summary>
    /// Name of the user being checked for permission access
    /// </summary>
    [XmlElement("user-name")]
    public string UserName {
        get { return this.UserNameField; }
        set { this.UserNameField = value; }
    }
    private string UserNameField;

    /// <summary>
    /// Vserver name
    /// </summary>
    [XmlElement("vserver")]
    public string Vserver {
        get { return this.VserverField; }
        set { this.VserverField = value; }
    }
    private string VserverField;

}
}
