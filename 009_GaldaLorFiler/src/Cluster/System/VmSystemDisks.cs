/*
 * Holds the names of three virtual-machine disks (boot, core and log), each given as an area name
 * plus a file name, for XML under the vm-system-disks element. Every member is a plain string with
 * no Specified flag. When XmlSerializer writes the object, a null member is left out. When it
 * reads XML, an absent element leaves that property null.
 */
namespace GaldaLor.Filer.Cluster.System {
using global::System;
using global::System.Collections.Generic;
using global::System.Xml.Serialization;
using global::System.ComponentModel;

[XmlRoot("vm-system-disks")]
public class VmSystemDisks : GaldaLor.NaSerializable {
    
    /// <summary>
    /// Each disk comes as a pair of area name and file name. Nothing here requires both halves of a
    /// pair, so a reader can get one without the other.
    /// </summary>
    [XmlElement("vm-bootdisk-area-name")]
    public string VmBootdiskAreaName {
        get {
            return this.VmBootdiskAreaNameField;
        }
        set {
            this.VmBootdiskAreaNameField = value;
        }
    }
    private string VmBootdiskAreaNameField;
    
    [XmlElement("vm-bootdisk-file-name")]
    public string VmBootdiskFileName {
        get {
            return this.VmBootdiskFileNameField;
        }
        set {
            this.VmBootdiskFileNameField = value;
        }
    }
    private string VmBootdiskFileNameField;
    
    [XmlElement("vm-coredisk-area-name")]
    public string VmCorediskAreaName {
        get {
            return this.VmCorediskAreaNameField;
        }
        set {
            this.VmCorediskAreaNameField = value;
        }
    }
    private string VmCorediskAreaNameField;
    
    [XmlElement("vm-coredisk-file-name")]
    public string VmCorediskFileName {
        get {
            return this.VmCorediskFileNameField;
        }
        set {
            this.VmCorediskFileNameField = value;
        }
    }
    private string VmCorediskFileNameField;
    
    [XmlElement("vm-logdisk-area-name")]
    public string VmLogdiskAreaName {
        get {
            return this.VmLogdiskAreaNameField;
        }
        set {
            this.VmLogdiskAreaNameField = value;
        }
    }
    private string VmLogdiskAreaNameField;
    
    [XmlElement("vm-logdisk-file-name")]
    public string VmLogdiskFileName {
        get {
            return this.VmLogdiskFileNameField;
        }
        set {
            this.VmLogdiskFileNameField = value;
        }
    }
    private string VmLogdiskFileNameField;
}
}
