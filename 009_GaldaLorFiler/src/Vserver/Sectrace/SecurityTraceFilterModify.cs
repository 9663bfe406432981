using System;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Sectrace {

///<summary>
///Modifies a Vserver security trace filter entry.
///</summary>
[XmlRoot("security-trace-filter-modify")]
public partial class SecurityTraceFilterModify : NaApi<SecurityTraceFilterModifyResult>  {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimeEnabledSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TraceAllowSpecified;
        /// <summary>
    /// Client IP address.
    /// </summary>

    [XmlElement("client-ip")]
    public string ClientIp {
        // The client IP is a plain string, and no format check happens here.
        get {
            return this.ClientIpField;
        }
        set {
            this.ClientIpField = value;
        }
    }

    private string ClientIpField;

    /// <summary>
    /// Set if this filter entry should be enabled or disabled.
    ///
    /// Possible values:
    /// <ul>
    /// <li> "true"
    /// <p>
    /// Enable this trace filter entry
    /// </p>
    /// </li>
    /// <li> "false"
    /// <p>
    /// Disable this trace filter entry
    /// </p>
    /// </li>
    /// </ul>
    /// </summary>

    [XmlElement("enabled")]
    public string Enabled {
        // Enabled is a string, not a bool, so it is sent verbatim. Only lowercase "true" and
        // "false" are listed.
        get {
            return this.EnabledField;
        }
        set {
            this.EnabledField = value;
        }
    }

    private string EnabledField;

    /// <summary>
    /// Security trace filter index.
    /// </summary>

    [XmlElement("index")]
    public Nullable<long> Index {
        // Index picks the filter entry to modify. Unlike TimeEnabled and TraceAllow, its setter
        // raises no Specified flag.
        get {
            return this.IndexField;
        }
        set {
            this.IndexField = value;
        }
    }

    private Nullable<long> IndexField;

    /// <summary>
    /// Namespace path.
    /// </summary>

    [XmlElement("path")]
    public string Path {
        get {
            return this.PathField;
        }
        set {
            this.PathField = value;
        }
    }

    private string PathField;

    /// <summary>
    /// Set the time for filter entry validity, in minutes.
    ///
    /// Default value: 60
    /// </summary>

    [XmlElement("time-enabled")]
    public Nullable<long> TimeEnabled {
        // TimeEnabled is in minutes, and an unset value means 60. For example, 120 keeps the entry
        // valid for two hours.
        get {
            return this.TimeEnabledField;
        }
        set {
            this.TimeEnabledField = value;
            // Assigning the property sets TimeEnabledSpecified so XmlSerializer writes the
            // element, even when the value is null.
            TimeEnabledSpecified = true;
        }
    }

    private Nullable<long> TimeEnabledField;

    /// <summary>
    /// If <true>, trace success, else, trace failure.
    /// </summary>

    [XmlElement("trace-allow")]
    public Nullable<bool> TraceAllow {
        // True traces successful access, and false traces failures.
        get {
            return this.TraceAllowField;
        }
        set {
            this.TraceAllowField = value;
            TraceAllowSpecified = true;
        }
    }

    private Nullable<bool> TraceAllowField;

    /// <summary>
    /// UNIX user name.
    /// </summary>

    [XmlElement("unix-name")]
    public string UnixName {
        get {
            return this.UnixNameField;
        }
        set {
            this.UnixNameField = value;
        }
    }

    private string UnixNameField;

    /// <summary>
    /// Windows user name.
    /// </summary>

    [XmlElement("windows-name")]
    public string WindowsName {
        get {
            return this.WindowsNameField;
        }
        set {
            this.WindowsNameField = value;
        }
    }

    private string WindowsNameField;
}

///<summary>
///Result of API call.
///</summary>
[XmlRoot("results")]
public class SecurityTraceFilterModifyResult : ApiResult {
}
}
