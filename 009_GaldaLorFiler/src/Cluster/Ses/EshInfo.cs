using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Ses {
/// <summary>
/// ESH information about a shelf.
/// </summary>
[XmlRoot("esh-info")]
public partial class EshInfo : NaSerializable {
    private int? EshElementNoField;
    private string EshIsErrorField;
    /// <summary>
    /// ESH element number of the status data.
    /// </summary>
    [XmlElement("esh-element-no")]
    public int? EshElementNo {
        get { return EshElementNoField; }
        set { EshElementNoField = value; }
    }

    /// <summary>
    /// Is the ESH in Error Type the "ERR" or "CRIT".
    /// </summary>
    [XmlElement("esh-is-error")]
    public string EshIsError {
        // A string despite the "is" name; no conversion to true or false happens here.
        get { return EshIsErrorField; }
        set { EshIsErrorField = value; }
    }
}

}
