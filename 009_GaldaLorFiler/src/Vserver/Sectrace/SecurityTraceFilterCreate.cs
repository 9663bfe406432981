namespace GaldaLor.Filer.Vserver.Sectrace {
using global::System.Xml.Serialization;

/// <summary>
/// Create a new filter and return filter entry parameters in the result.
/// </summary>
[XmlRootAttribute("security-trace-filter-create")]
public partial class SecurityTraceFilterCreate : NaApi<SecurityTraceFilterCreateResult> {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimeEnabledSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TraceAllowSpecified;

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
    /// This element provides a way to enable or disable a filter. Valid values are &quot;on&quot; and &quot;off&quot;.
    /// </summary>
    [XmlElement("enabled")]
    public string Enabled {
        // A text switch, not a bool: send "on" or "off". This type does not check any other string
        // before it reaches the server.
        get { return this.EnabledField; }
        set { this.EnabledField = value; }
    }
    private string EnabledField;

    /// <summary>
    /// FilerView filter entry number
    /// </summary>
    [XmlElement("index")]
    public long? Index {
        get { return this.IndexField; }
        set { this.IndexField = value; }
    }
    private long? IndexField;

    /// <summary>
    /// Path to the file or Volume
    /// </summary>
    [XmlElement("path")]
    public string Path {
        get { return this.PathField; }
        set { this.PathField = value; }
    }
    private string PathField;

    /// <summary>
    /// This parameter defines what information should be returned in the output. If not specified, this defaults to false.
    /// </summary>
    [XmlElement("return-record")]
    public bool? ReturnRecord {
        // Controls whether the created entry comes back in the result. The server treats null as
        // false.
        get { return this.ReturnRecordField; }
        set {
            this.ReturnRecordField = value;
            this.ReturnRecordSpecified = true;
        }
    }
    private bool? ReturnRecordField;

    /// <summary>
    /// Allowed time (in seconds)
    /// </summary>
    [XmlElement("time-enabled")]
    public long? TimeEnabled {
        // Number of seconds the filter stays enabled; for example, 3600 keeps it enabled for one
        // hour.
        get { return this.TimeEnabledField; }
        set {
            this.TimeEnabledField = value;
            this.TimeEnabledSpecified = true;
        }
    }
    private long? TimeEnabledField;

    /// <summary>
    /// Event message which would be logged for this filter
    /// </summary>
    [XmlElement("trace-allow")]
    public bool? TraceAllow {
        get { return this.TraceAllowField; }
        set {
            this.TraceAllowField = value;
            // Any assignment, null included, marks the element as specified.
            this.TraceAllowSpecified = true;
        }
    }
    private bool? TraceAllowField;

    /// <summary>
    /// UNIX user name to match
    /// </summary>
    [XmlElement("unix-name")]
    public string UnixName {
        get { return this.UnixNameField; }
        set { this.UnixNameField = value; }
    }
    private string UnixNameField;

    /// <summary>
    /// Windows user name to match
    /// </summary>
    [XmlElement("windows-name")]
    public string WindowsName {
        get { return this.WindowsNameField; }
        set { this.WindowsNameField = value; }
    }
    private string WindowsNameField;

}
}
