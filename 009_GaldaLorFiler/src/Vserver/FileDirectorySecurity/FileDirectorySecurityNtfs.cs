namespace GaldaLor.Filer.Vserver.FileDirectorySecurity {
using global::System.Xml.Serialization;

/// <summary>
/// Access token for accessing files in a vserver.
///
/// 
///  Attributes:
///
///    vserver: the name of the Vserver that owns the file.
///    owner: the owner of the file
///    group: Group in NTFS security descriptor.
///    control-flags-raw: Unparsed control flags from NTFS security descriptor. Only returned when requested.
///    ntfs-sd: The NTFS security descriptors made available through an SD protocol (SMB, CIFS, DCOM, etc.)
/// </summary>
[XmlRoot("file-directory-security-ntfs")]
public class FileDirectorySecurityNtfs : GaldaLor.NaSerializable {
    
    /// <summary>
    /// ControlFlagsRaw is only returned when requested. After reading a response,
    /// ControlFlagsRawSpecified stays false and the value stays null when the element was absent.
    /// Assigning through the setter, even null, marks it specified.
    /// </summary>
    [XmlElement("control-flags-raw")]
    public long? ControlFlagsRaw {
        get {
            return this.ControlFlagsRawField;
        }
        set {
            this.ControlFlagsRawField = value;
            this.ControlFlagsRawSpecified = true;
        }
    }
    private long? ControlFlagsRawField;
    /// <summary>
    /// This flag is kept out of the XML itself. XmlSerializer reads it to decide whether
    /// control-flags-raw is written.
    /// </summary>
    [XmlIgnore]
    public bool ControlFlagsRawSpecified;
    
    [XmlElement("group")]
    public string Group {
        get {
            return this.GroupField;
        }
        set {
            this.GroupField = value;
        }
    }
    private string GroupField;
    
    [XmlElement("ntfs-sd")]
    public string NtfsSd {
        get {
            return this.NtfsSdField;
        }
        set {
            this.NtfsSdField = value;
        }
    }
    private string NtfsSdField;
    
    [XmlElement("owner")]
    public string Owner {
        get {
            return this.OwnerField;
        }
        set {
            this.OwnerField = value;
        }
    }
    private string OwnerField;
    
    [XmlElement("vserver")]
    public string Vserver {
        get {
            return this.VserverField;
        }
        set {
            this.VserverField = value;
        }
    }
    private string VserverField;
}
}
