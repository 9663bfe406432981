using System;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Snapshot {

///<summary>
///Returns a list of Snapshot copies for the specified volume. If a Snapshot copy
///name is supplied, then this API will return all of the information associated with
///just that Snapshot copy.
///</summary>
[XmlRoot("snapshot-list-info")]
public partial class SnapshotListInfo : NaApi<SnapshotListInfoResult>  {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Is7ModeSnapshotSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunCloneSnapshotSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapownersSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TerseSpecified;
        /// <summary>
    /// 7-Mode Snapshot copies preserved in clustered Data ONTAP 8.2 will have this
    /// element set to <true>. Snapshot copies created in the clustered Data ONTAP
    /// environment will have this element set to false.
    /// </summary>

    [XmlElement("is-7-mode-snapshot")]
    public Nullable<bool> Is7ModeSnapshot {
        get {
            return this.Is7ModeSnapshotField;
        }
        set {
            this.Is7ModeSnapshotField = value;
            // Assigning the property also sets Is7ModeSnapshotSpecified. XmlSerializer writes the
            // element only while that companion is true. Assigning null still sets the flag, and
            // no setter here clears it.
            Is7ModeSnapshotSpecified = true;
        }
    }

    private Nullable<bool> Is7ModeSnapshotField;

    /// <summary>
    /// Include Snapshot copies that are generated at the time of cloning a LUN.
    /// </summary>

    [XmlElement("lun-clone-snapshot")]
    public Nullable<bool> LunCloneSnapshot {
        get {
            return this.LunCloneSnapshotField;
        }
        set {
            this.LunCloneSnapshotField = value;
            // This setter flags the element for output in the same way, even when assigned null.
            LunCloneSnapshotSpecified = true;
        }
    }

    private Nullable<bool> LunCloneSnapshotField;

    /// <summary>
    /// This element, when set to <true> indicates that the unavailable
    /// owner-volume-uuid, owner-volume, owner-vserver-uuid and owner-vserver fields of
    /// the Snapshot copy are to be overridden with owner fields representing the
    /// volume-uuid, volume-name, vserver-uuid and vserver-name fields of the volume for
    /// which the Snapshot copy is listed.
    /// </summary>

    [XmlElement("snapowners")]
    public Nullable<bool> Snapowners {
        get {
            return this.SnapownersField;
        }
        set {
            this.SnapownersField = value;
            // The flag is raised the same way. Once any value has been assigned, null included,
            // the element stays marked for output.
            SnapownersSpecified = true;
        }
    }

    private Nullable<bool> SnapownersField;

    /// <summary>
    /// This element specifies the name of the snapshot query target (aggregate/volume
    /// ..etc).
    /// </summary>

    [XmlElement("target-name")]
    public string TargetName {
        get {
            return this.TargetNameField;
        }
        set {
            this.TargetNameField = value;
        }
    }

    private string TargetNameField;

    /// <summary>
    /// This element specifies the target type of snapshot query (aggregate/volume).
    /// Possible values:
    /// <ul>
    /// <li> "aggregate"
    /// <p>
    /// Show snapshots of type aggregate.
    /// </p>
    /// </li>
    /// <li> "volume"
    /// <p>
    /// Show snapshots of type volume.
    /// </p>
    /// </li>
    /// </ul>
    /// </summary>

    [XmlElement("target-type")]
    public string TargetType {
        // Only "aggregate" and "volume" are listed. The string is sent as given, with no check
        // here, so keep the lowercase spelling.
        get {
            return this.TargetTypeField;
        }
        set {
            this.TargetTypeField = value;
        }
    }

    private string TargetTypeField;

    /// <summary>
    /// This element, when set to <true> indicates that a detailed "snapshot-info"
    /// record is not desired. If not specified, defaults to <false>, which means that a
    /// detailed "snapshot-info" is to be returned. Set this field to <true> to
    /// indicate that a detailed "snapshot-info" record is not desired.
    /// </summary>

    [XmlElement("terse")]
    public Nullable<bool> Terse {
        // Leaving Terse unset has the same effect as false: detailed snapshot-info records come
        // back.
        get {
            return this.TerseField;
        }
        set {
            this.TerseField = value;
            // Assigning Terse, even null, flags it for output.
            TerseSpecified = true;
        }
    }

    private Nullable<bool> TerseField;

    /// <summary>
    /// Name of the storage volume (FlexVol volume) on which the Snapshot copy is
    /// located. The volume must already exist in the vserver. This field specifies the
    /// name of the flexible storage volume.
    /// </summary>

    [XmlElement("volume")]
    public string Volume {
        get {
            return this.VolumeField;
        }
        set {
            this.VolumeField = value;
        }
    }

    private string VolumeField;
}

///<summary>
///Result of API call.
///</summary>
[XmlRoot("results")]
public class SnapshotListInfoResult : ApiResult {
        /// <summary>
    /// Information about Snapshot copies.
    /// </summary>

    [XmlArray("snapshots")]

    [XmlArrayItem("snapshot-info")]
    public SnapshotInfo[] Snapshots {
        get {
            return this.SnapshotsField;
        }
        set {
            this.SnapshotsField = value;
        }
    }

    private SnapshotInfo[] SnapshotsField;
}
}
