using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snmp {
/// <summary>
/// Displays all of the Simple Network Management Protocol (SNMP)
/// administrative status information that you can configure. This includes
/// the contact and location information of the cluster administrator, the
/// list of configured community names (and their associated access control
/// lists), the list of configured trap hosts, and the current status of
/// trap monitoring.
/// </summary>
[XmlRoot("snmp-status")]
public class SnmpStatus
        :NaApi<SnmpStatusResult> {
}

/// <summary>
/// Displays all of the Simple Network Management Protocol (SNMP)
/// administrative status information that you can configure. This includes
/// the contact and location information of the cluster administrator, the
/// list of configured community names (and their associated access control
/// lists), the list of configured trap hosts, and the current status of
/// trap monitoring.
/// </summary>
[XmlRoot("results")]
public partial class SnmpStatusResult
        :ApiResult {
    private CommunityInfo[] CommunitiesField;
    private string ContactField;
    private bool? IsTrapEnabledField;
    private string LocationField;
    private TraphostInfo[] TraphostsField;
    /// <summary>
    /// Each community is read from a community-info item inside a communities wrapper; a missing
    /// wrapper gives null and an empty one gives a zero-length array, so check for both.
    /// </summary>
    [XmlArray("communities"), XmlArrayItem("community-info")]
    public CommunityInfo[] Communities {
        get { return CommunitiesField; }
        set { CommunitiesField = value; }
    }

    /// <summary>
    /// Cluster administrator's name and telephone number.
    /// </summary>
    [XmlElement("contact")]
    public string Contact {
        // Free text holding both name and telephone number; they are not separated here.
        get { return ContactField; }
        set { ContactField = value; }
    }

    /// <summary>
    /// Whether trap monitoring is currently enabled.
    /// </summary>
    [XmlElement("is-trap-enabled")]
    public bool? IsTrapEnabled {
        // Null means the element was absent, which is not the same as trap monitoring being off.
        get { return IsTrapEnabledField; }
        set { IsTrapEnabledField = value; }
    }

    /// <summary>
    /// Cluster administrator's identifying string and physical location. The
    /// location can be specified either as an identifying string or its
    /// latitude and longitude coordinates in the form
    /// [(sN|sS|s-)]DD[:MM[:SS[.SSSS]]] [(eE|eW|e-)]DDD[:MM[:SS[.SSSS]]]
    /// </summary>
    [XmlElement("location")]
    public string Location {
        // Holds either an identifying string or coordinates in the documented form; no parsing or
        // validation happens here.
        get { return LocationField; }
        set { LocationField = value; }
    }

    /// <summary>
    /// Same wrapper rule as Communities: null when traphosts is absent, empty when it has no
    /// traphost-info items.
    /// </summary>
    [XmlArray("traphosts"), XmlArrayItem("traphost-info")]
    public TraphostInfo[] Traphosts {
        get { return TraphostsField; }
        set { TraphostsField = value; }
    }
}
}
