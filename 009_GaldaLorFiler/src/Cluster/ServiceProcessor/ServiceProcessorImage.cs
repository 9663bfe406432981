using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.ServiceProcessor {
/// <summary>
/// Information about service-processor firmware images.
/// </summary>
[XmlRoot("service-processor-image")]
public partial class ServiceProcessorImage : NaSerializable {
    private string FirmwareImageField;
    private bool? IsAutoupdateEnabledField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAutoupdateEnabledSpecified;
    private bool? IsCurrentField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCurrentSpecified;
    private string LastUpdateStatusField;
    private string NodeField;
    private string StatusField;
    private string TypeField;
    private string VersionField;
    /// <summary>
    /// Firmware image.
    /// </summary>
    [XmlElement("firmware-image")]
    public string FirmwareImage {
        get { return FirmwareImageField; }
        set { FirmwareImageField = value; }
    }

    /// <summary>
    /// Is the firmware's image auto update enabled.
    /// </summary>
    [XmlElement("is-autoupdate-enabled")]
    public bool? IsAutoupdateEnabled {
        get { return IsAutoupdateEnabledField; }
        set {
            // Any assignment, null included, sets IsAutoupdateEnabledSpecified; nothing here
            // resets it.
            IsAutoupdateEnabledField = value;
            IsAutoupdateEnabledSpecified = true;
        }
    }

    /// <summary>
    /// Is the firmware's image current.
    /// </summary>
    [XmlElement("is-current")]
    public bool? IsCurrent {
        get { return IsCurrentField; }
        set {
            // Any assignment, null included, sets IsCurrentSpecified; nothing here resets it.
            IsCurrentField = value;
            IsCurrentSpecified = true;
        }
    }

    /// <summary>
    /// Status message for the last image update performed on the service
    /// processor.
    /// </summary>
    [XmlElement("last-update-status")]
    public string LastUpdateStatus {
        // Describes only the last update attempt, not the state of this image.
        get { return LastUpdateStatusField; }
        set { LastUpdateStatusField = value; }
    }

    /// <summary>
    /// Node name.
    /// </summary>
    [XmlElement("node")]
    public string Node {
        get { return NodeField; }
        set { NodeField = value; }
    }

    /// <summary>
    /// Status of the firmware's image.
    /// </summary>
    [XmlElement("status")]
    public string Status {
        get { return StatusField; }
        set { StatusField = value; }
    }

    /// <summary>
    /// Type of firmware: image1 or image2.
    /// </summary>
    [XmlElement("type")]
    public string Type {
        // Tells image1 from image2; read it together with IsCurrent to see which of the two is
        // current.
        get { return TypeField; }
        set { TypeField = value; }
    }

    /// <summary>
    /// Version of the firmware's image.
    /// </summary>
    [XmlElement("version")]
    public string Version {
        get { return VersionField; }
        set { VersionField = value; }
    }
}

}
