using System;
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Volume {
/// <summary>
/// <para>The volume-set-total-files API sets the maximum number
///            of files, or inodes allowed in a volume.  If the volume
///            currently has a file count greater than the requested total
///            file count, then this request will fail unless the force
///            parameter is specified as true.</para>
/// <para>The root volume's name and the 'vol0' name are not allowed
///            as values of the volume parameter.</para>
/// </summary>
[XmlRoot("volume-set-total-files")]
public partial class VolumeSetTotalFiles : NaApi<VolumeSetTotalFilesResult> {
    private global::System.Nullable<global::System.Boolean> ForceField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
    private global::System.Nullable<global::System.Int32> RequestedTotalFilesField;
    private String VolumeField;
    
    /// <summary>
    /// <para>If this optional element is specified as true, then the
    ///              maximum number of files for the volume will be changed to the
    ///              requested file count even if the volume's current file count
    ///              exceeds the requested files count.  No space checking is done
    ///              when this option is specified.  Therefore, a volume reporting
    ///              num-inodes-reserve-possible as true from volume-list-info API
    ///              can still be guaranteed that it will be successfully resized
    ///              by this API call.</para>
    /// <para>The default value for this element is false.</para>
    /// </summary>
    [XmlElement("force")]
    public global::System.Nullable<global::System.Boolean> Force {
        // Nullable is written with global:: because inside GaldaLor.Filer a bare System resolves to
        // the sibling namespace GaldaLor.Filer.System rather than the framework, and System.Nullable
        // would then not compile; keep the prefix on every such type in these namespaces.
        get {
            return this.ForceField;
        }
        set {
            this.ForceField = value;
            // XmlSerializer writes the force element only while the companion ForceSpecified
            // member is true. This setter raises it on every assignment, including null, and
            // nothing here lowers it again, so once assigned the element always goes out with the
            // request.
            this.ForceSpecified = true;
        }
    }
    /// <summary>
    /// <para>To change the total files for all the volumes, enter
    ///            the total number of files desired for the volume. Look
    ///            at the data-total-files output element from the volume
    ///            information APIs to learn an approximation to the correct
    ///            value for total files for a given volume.  To query the
    ///            number of inodes at which the filesystem becomes full,
    ///            see the output element of the volume information API
    ///            called maximum-minfree-pool-inodes.  The maximum number
    ///            of files for a volume may be equal to, but can not exceed
    ///            the value as shown in maximum-minfree-pool-inodes.  Values
    ///            cannot be set to less than 110% of the current inode
    ///            in use count shown as files-total-used in volume-list-info-iter,
    ///            or less than 20000.</para>
    /// </summary>
    [XmlElement("requested-total-files")]
    public global::System.Nullable<global::System.Int32> RequestedTotalFiles {
        get {
            return this.RequestedTotalFilesField;
        }
        set {
            // The value must be at least 110% of files-total-used and at least 20000. With 50,000
            // files in use the lowest accepted value is 55,000. With 10,000 in use the 110% rule
            // gives 11,000, so the 20,000 floor applies instead. Int32 caps the value at
            // 2,147,483,647.
            this.RequestedTotalFilesField = value;
        }
    }
    /// <summary>
    /// <para>The name of the flexible volume whose total file count
    ///            is to be updated.</para>
    /// </summary>
    [XmlElement("volume")]
    public String Volume {
        get {
            return this.VolumeField;
        }
        set {
            // A null string leaves the volume element out of the request, because XmlSerializer
            // skips null strings here.
            this.VolumeField = value;
        }
    }
    /// <summary>
    /// XmlSerializer needs a public parameterless constructor to create this type. Without it, the
    /// request cannot be serialized.
    /// </summary>
    public VolumeSetTotalFiles() { }
}
/// <summary>
/// <para>Output from the volume-set-total-files API, containing
///            the successfully set total files value for the provided volume.</para>
/// </summary>
[XmlRoot("results")]
public partial class VolumeSetTotalFilesResult : ApiResult {
    private global::System.Nullable<global::System.Int32> ResultingTotalFilesField;
    
    /// <summary>
    /// <para>The total number of available files on the root aggregate
    ///              on which the volume will be located.  This element is not
    ///              returned if -o fork-system-call is enabled.</para>
    /// </summary>
    [XmlElement("resulting-total-files")]
    public global::System.Nullable<global::System.Int32> ResultingTotalFiles {
        get {
            return this.ResultingTotalFilesField;
        }
        set {
            // Treat null as "not reported", not as zero. The summary says this element is missing
            // when fork-system-call is enabled.
            this.ResultingTotalFilesField = value;
        }
    }
}
/// <summary>
/// <para>VolumeMediascrubListInfo retrieves information about
///            media scrubbing progress on the specified volume.</para>
/// </summary>
[XmlRoot("volume-mediascrub-list-info")]
public partial class VolumeMediascrubListInfo : NaApi<VolumeMediascrubListInfoResult> {
    private String VolumeField;
    
    /// <summary>
    /// <para>This element specifies the name of the volume for which
    ///              the information is to be provided.</para>
    /// </summary>
    [XmlElement("volume")]
    public String Volume {
        get {
            return this.VolumeField;
        }
        set {
            this.VolumeField = value;
        }
    }
    /// <summary>
    /// XmlSerializer needs this public parameterless constructor.
    /// </summary>
    public VolumeMediascrubListInfo() { }
}
/// <summary>
/// <para>Output from VolumeMediascrubListInfo describing the requested
///            information.</para>
/// </summary>
[XmlRoot("results")]
public partial class VolumeMediascrubListInfoResult : ApiResult {
    private MediascrubDetailInfo[] MediascrubDetailsField;
    
    /// <summary>
    /// <para>This element contains mediascrub details for each RAID group
    ///              related to the volume.</para>
    /// </summary>
    [XmlArrayItem("mediascrub-detail-info")]
    [XmlArray("mediascrub-details")]
    public MediascrubDetailInfo[] MediascrubDetails {
        get {
            return this.MediascrubDetailsField;
        }
        set {
            // Each entry sits in a mediascrub-detail-info element inside a mediascrub-details
            // wrapper. If the wrapper is missing from the reply, the array stays null rather than
            // empty.
            this.MediascrubDetailsField = value;
        }
    }
}
/// <summary>
/// <para>Continues retrieval of volume information. The next
///            records are retrieved starting after the last one
///            retrieved on the previous iteration.  The iteration must
///            be initialized using volume-list-info-iter-start.</para>
/// </summary>
[XmlRoot("volume-list-info-iter-next")]
public partial class VolumeListInfoIterNext : NaApi<VolumeListInfoIterNextResult> {
    private global::System.Nullable<global::System.Int64> MaximumField;
    private String TagField;
    
    /// <summary>
    /// <para>The maximum number of records to return in this call.
    ///            Default: 100.</para>
    /// </summary>
    [XmlElement("maximum")]
    public global::System.Nullable<global::System.Int64> Maximum {
        get {
            return this.MaximumField;
        }
        set {
            // When the server applies its default of 100, listing 250 volumes takes three calls
            // returning 100, 100 and 50 records.
            this.MaximumField = value;
        }
    }
    /// <summary>
    /// <para>Tag value as returned from the initialize method.
    ///            The tag must be specified when performing and iteration.</para>
    /// </summary>
    [XmlElement("tag")]
    public String Tag {
        get {
            return this.TagField;
        }
        set {
            // The tag ties this call to one iteration opened by volume-list-info-iter-start. Every
            // next call in that iteration passes the same tag back.
            this.TagField = value;
        }
    }
    /// <summary>
    /// XmlSerializer needs this public parameterless constructor.
    /// </summary>
    public VolumeListInfoIterNext() { }
}
/// <summary>
/// <para>Contains records starting after the last one returned
///            from the previous invocation of the iterator.</para>
/// </summary>
[XmlRoot("results")]
public partial class VolumeListInfoIterNextResult : ApiResult {
    private global::System.Nullable<global::System.Int64> RecordsField;
    private VolumeInfo[] VolumesField;
    
    /// <summary>
    /// <para>The number of records returned on the current iteration.</para>
    /// </summary>
    [XmlElement("records")]
    public global::System.Nullable<global::System.Int64> Records {
        get {
            return this.RecordsField;
        }
        set {
            // Records counts this batch only, not the running total across calls.
            this.RecordsField = value;
        }
    }
    /// <summary>
    /// <para>Volume information.</para>
    /// </summary>
    [XmlArray("volumes")]
    [XmlArrayItem("volume-info")]
    public VolumeInfo[] Volumes {
        get {
            return this.VolumesField;
        }
        set {
            // Volumes stays null when the reply has no volumes wrapper, so check for null before
            // iterating.
            this.VolumesField = value;
        }
    }
}
/// <summary>
/// <para>Information on volume upgrade status for 64-bit.</para>
/// </summary>
[XmlRoot("volume-64bit-upgrade-info")]
public partial class Volume64bitUpgradeInfo : NaSerializable {
    private Volume64bitUpgradeCheckInfo CheckField;
    
    /// <summary>
    /// <para>Status information on check if the volume can be upgraded
    ///              to 64-bit format.</para>
    /// </summary>
    [XmlElement("check")]
    public Volume64bitUpgradeCheckInfo Check {
        get {
            return this.CheckField;
        }
        set {
            // Check stays null when the reply carries no check element.
            this.CheckField = value;
        }
    }
}
/// <summary>
/// <para>RaidtypeInfo displays the RAID type for a volume.</para>
/// </summary>
[XmlRoot("raidtype-info")]
public partial class RaidtypeInfo : NaSerializable {
    private String RaidtypeField;
    
    /// <summary>
    /// <para>RAID type for the volume.</para>
    /// </summary>
    [XmlElement("raidtype")]
    public String Raidtype {
        get {
            return this.RaidtypeField;
        }
        set {
            this.RaidtypeField = value;
        }
    }
}
}
namespace GaldaLor.Filer.Vfiler {
/// <summary>
/// Starts a stopped MultiStore (R) vFiler unit.
/// </summary>
[XmlRoot("vfiler-start")]
public partial class VfilerStart : NaApi<VfilerStartResult> {
    private String VfilerField;
    
    /// <summary>
    /// Name of the vFiler(TM) unit that needs to be started.
    /// </summary>
    [XmlElement("vfiler")]
    public String Vfiler {
        get {
            return this.VfilerField;
        }
        set {
            this.VfilerField = value;
        }
    }
    /// <summary>
    /// XmlSerializer needs this public parameterless constructor.
    /// </summary>
    public VfilerStart() { }
}
/// <summary>
/// The reply has no fields beyond those from ApiResult. This type exists so VfilerStart can name
/// its reply type. Its root element is named results like every other reply, so the type is picked
/// by the request's type argument, not by element name.
/// </summary>
[XmlRoot("results")]
public class VfilerStartResult : ApiResult {
}
}
namespace GaldaLor.Filer.System {
/// <summary>
/// <para>Describes an API's argument or output element; an element
///            is any input or output argument, any other various markers</para>
/// </summary>
[XmlRoot("system-api-element-info")]
public partial class SystemApiElementInfo : NaSerializable {
    private String EncryptedField;
    private global::System.Nullable<global::System.Boolean> IsNonemptyField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNonemptySpecified;
    private global::System.Nullable<global::System.Boolean> IsOptionalField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOptionalSpecified;
    private global::System.Nullable<global::System.Boolean> IsOutputField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOutputSpecified;
    private global::System.Nullable<global::System.Boolean> IsValidatedField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsValidatedSpecified;
    private String NameField;
    private String TypeField;
    
    /// <summary>
    /// <para>Encrypted data (only allowed in or out if type is "string"); when
    ///            encrypted data are present, type is reported as "string" rather
    ///            than "string-encrypted".  This is done to maintain backwards
    ///            compatability with various about system exec's calls.</para>
    /// </summary>
    [XmlElement("encrypted")]
    public String Encrypted {
        get {
            return this.EncryptedField;
        }
        set {
            this.EncryptedField = value;
        }
    }
    /// <summary>
    /// <para>(applicable for lists, strings or numbers) true if the element
    ///            must have length greater than 0; false if it can have zero size 
    ///            this flag cannot be applied to tables, structs, bools, or enums</para>
    /// </summary>
    [XmlElement("is-nonempty")]
    public global::System.Nullable<global::System.Boolean> IsNonempty {
        get {
            return this.IsNonemptyField;
        }
        set {
            this.IsNonemptyField = value;
            // As with the other flagged members, any assignment marks is-nonempty as present in
            // the output.
            this.IsNonemptySpecified = true;
        }
    }
    /// <summary>
    /// <para>True if this element is not required in interface</para>
    /// </summary>
    [XmlElement("is-optional")]
    public global::System.Nullable<global::System.Boolean> IsOptional {
        get {
            return this.IsOptionalField;
        }
        set {
            this.IsOptionalField = value;
            this.IsOptionalSpecified = true;
        }
    }
    /// <summary>
    /// <para>True if this element is an interface output</para>
    /// </summary>
    [XmlElement("is-output")]
    public global::System.Nullable<global::System.Boolean> IsOutput {
        get {
            return this.IsOutputField;
        }
        set {
            this.IsOutputField = value;
            this.IsOutputSpecified = true;
        }
    }
    /// <summary>
    /// <para>True if this element is validated by an application routine
    ///             that resides in the same central library as the application</para>
    /// </summary>
    [XmlElement("is-validated")]
    public global::System.Nullable<global::System.Boolean> IsValidated {
        get {
            return this.IsValidatedField;
        }
        set {
            this.IsValidatedField = value;
            this.IsValidatedSpecified = true;
        }
    }
    /// <summary>
    /// <para>(applicable only for named elements such as in, out, field) The name of this element</para>
    /// </summary>
    [XmlElement("name")]
    public String Name {
        get {
            return this.NameField;
        }
        set {
            this.NameField = value;
        }
    }
    /// <summary>
    /// <para>the type of element; one of
    ///            bool, int, string, complex.  In particular, the following
    ///            string types are interpreted as strings unless modified
    ///            by things like instance-id.    
    ///            	date
    ///            	array
    ///         	large-integer
    ///         	node-name
    ///         	path-name
    ///         	string-vfileroot-enabled
    ///         	filer-uuid
    ///         	BasemountPrivPath
    ///         	cifs. NetBIOS.Name
    ///         	Mac-Address-String
    ///         	Ip-Addr-String
    ///         	Ip-Addr-String-Trim
    ///         	Ip-Addr-List
    ///         	MAC-Addr-List
    ///         	Currency tring
    ///         	Time-String
    ///         	key-stretch
    ///         	sas-phy
    ///         	nn-Sensor-String
    ///         	resto.Filename.RFile's portion
    ///         	IP-Addr-Mask-String
    ///         	resto.Encoded.Buffer
    ///         	resto.Filename.RDir's portion
    ///         	resto.Integer
    ///            </para>
    /// </summary>
    [XmlElement("type")]
    public String Type {
        get {
            return this.TypeField;
        }
        set {
            // Compare Type as an opaque string. Encrypted values still report "string", so
            // "string-encrypted" does not appear here.
            this.TypeField = value;
        }
    }
}
}
namespace GaldaLor.Filer.StorageInitiator {
/// <summary>
/// <para>This element describes the details for one disk path.</para>
/// </summary>
[XmlRoot("disk-path-info")]
public partial class DiskPathInfo : NaSerializable {
    private String ArrayNameField;
    private String DiskNameField;
    private String DiskPortField;
    private String DiskPortNameField;
    private String DiskUidField;
    private global::System.Nullable<global::System.Decimal> InitiatorIoKbpsField;
    private global::System.Nullable<global::System.Decimal> InitiatorIopsField;
    private global::System.Nullable<global::System.Decimal> InitiatorLunInUseCountField;
    private String InitiatorPortField;
    private String InitiatorPortSpeedField;
    private String InitiatorSideSwitchPortField;
    private global::System.Nullable<global::System.Decimal> LunIoKbpsField;
    private global::System.Nullable<global::System.Decimal> LunIopsField;
    private global::System.Nullable<global::System.Int32> LunNumberField;
    private String LunPathUseStateField;
    private String NodeField;
    private global::System.Nullable<global::System.Decimal> PathIoKbpsField;
    private global::System.Nullable<global::System.Decimal> PathIopsField;
    private global::System.Nullable<global::System.Int64> PathLinkErrorsField;
    private global::System.Nullable<global::System.Decimal> PathLunInUseCountField;
    private global::System.Nullable<global::System.Int64> PathQualityField;
    private global::System.Nullable<global::System.Boolean> PreferredTargetPortField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PreferredTargetPortSpecified;
    private global::System.Nullable<global::System.Decimal> TargetIoKbpsField;
    private global::System.Nullable<global::System.Decimal> TargetIopsField;
    private global::System.Nullable<global::System.Decimal> TargetLunInUseCountField;
    private String TargetPortAccessStateField;
    private String TargetSideSwitchPortField;
    private String TargetWwnnField;
    private String TargetWwpnField;
    private global::System.Nullable<global::System.Decimal> TpgnField;
    private global::System.Nullable<global::System.Int64> VmdiskDeviceIdField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VmdiskDeviceIdSpecified;
    private String VmdiskHypervisorAreaNameField;
    private String VmdiskHypervisorFileNameField;
    
    /// <summary>
    /// <para>Disk back-end array name.</para>
    /// </summary>
    [XmlElement("array-name")]
    public String ArrayName {
        get {
            return this.ArrayNameField;
        }
        set {
            this.ArrayNameField = value;
        }
    }
    /// <summary>
    /// <para>Disk name.</para>
    /// </summary>
    [XmlElement("disk-name")]
    public String DiskName {
        get {
            return this.DiskNameField;
        }
        set {
            this.DiskNameField = value;
        }
    }
    /// <summary>
    /// <para>Disk port name.</para>
    /// </summary>
    [XmlElement("disk-port")]
    public String DiskPort {
        get {
            return this.DiskPortField;
        }
        set {
            this.DiskPortField = value;
        }
    }
    /// <summary>
    /// <para>FC disk port name.</para>
    /// </summary>
    [XmlElement("disk-port-name")]
    public String DiskPortName {
        get {
            return this.DiskPortNameField;
        }
        set {
            this.DiskPortNameField = value;
        }
    }
    /// <summary>
    /// <para>Disk uid.</para>
    /// </summary>
    [XmlElement("disk-uid")]
    public String DiskUid {
        get {
            return this.DiskUidField;
        }
        set {
            this.DiskUidField = value;
        }
    }
    /// <summary>
    /// <para>Initiator IO per second in kilo-bytes.</para>
    /// </summary>
    [XmlElement("initiator-io-kbps")]
    public global::System.Nullable<global::System.Decimal> InitiatorIoKbps {
        get {
            return this.InitiatorIoKbpsField;
        }
        set {
            this.InitiatorIoKbpsField = value;
        }
    }
    /// <summary>
    /// <para>Initiator IO per second.</para>
    /// </summary>
    [XmlElement("initiator-iops")]
    public global::System.Nullable<global::System.Decimal> InitiatorIops {
        get {
            return this.InitiatorIopsField;
        }
        set {
            this.InitiatorIopsField = value;
        }
    }
    /// <summary>
    /// <para>Number of in-use luns with multipath over this
    ///              initiator-target-port pair.</para>
    /// </summary>
    [XmlElement("initiator-lun-in-use-count")]
    public global::System.Nullable<global::System.Decimal> InitiatorLunInUseCount {
        get {
            return this.InitiatorLunInUseCountField;
        }
        set {
            // The counts in this type are Decimal, not integers. Converting with decimal.ToInt32
            // throws OverflowException for values outside the Int32 range.
            this.InitiatorLunInUseCountField = value;
        }
    }
    /// <summary>
    /// <para>Initiator port name.</para>
    /// </summary>
    [XmlElement("initiator-port")]
    public String InitiatorPort {
        get {
            return this.InitiatorPortField;
        }
        set {
            this.InitiatorPortField = value;
        }
    }
    /// <summary>
    /// <para>Initiator FC port speed.</para>
    /// </summary>
    [XmlElement("initiator-port-speed")]
    public String InitiatorPortSpeed {
        get {
            return this.InitiatorPortSpeedField;
        }
        set {
            this.InitiatorPortSpeedField = value;
        }
    }
    /// <summary>
    /// <para>Initiator side switch port name.</para>
    /// </summary>
    [XmlElement("initiator-side-switch-port")]
    public String InitiatorSideSwitchPort {
        get {
            return this.InitiatorSideSwitchPortField;
        }
        set {
            this.InitiatorSideSwitchPortField = value;
        }
    }
    /// <summary>
    /// <para>Lun IO per second in kilo-bytes.</para>
    /// </summary>
    [XmlElement("lun-io-kbps")]
    public global::System.Nullable<global::System.Decimal> LunIoKbps {
        get {
            return this.LunIoKbpsField;
        }
        set {
            this.LunIoKbpsField = value;
        }
    }
    /// <summary>
    /// <para>Lun IO per second.</para>
    /// </summary>
    [XmlElement("lun-iops")]
    public global::System.Nullable<global::System.Decimal> LunIops {
        get {
            return this.LunIopsField;
        }
        set {
            this.LunIopsField = value;
        }
    }
    /// <summary>
    /// <para>Host side Lun number.</para>
    /// </summary>
    [XmlElement("lun-number")]
    public global::System.Nullable<global::System.Int32> LunNumber {
        get {
            return this.LunNumberField;
        }
        set {
            this.LunNumberField = value;
        }
    }
    /// <summary>
    /// <para>Status of the path for the Lun.  Possible values are
    ///            "preferred" and "non-preferred".  A value of "preferred"
    ///            indicates that the Lun should be driven with traffic on the
    ///            path.  A value of "non-preferred" indicates that the Lun should
    ///            be driven with traffic on the path only if no "preferred" path
    ///            is available.</para>
    /// </summary>
    [XmlElement("lun-path-use-state")]
    public String LunPathUseState {
        get {
            return this.LunPathUseStateField;
        }
        set {
            // "preferred" here pairs with "Active/Optimized" in TargetPortAccessState, and
            // "non-preferred" pairs with "Active/Non-Optimized". Code that reads both fields
            // should expect them to agree.
            this.LunPathUseStateField = value;
        }
    }
    /// <summary>
    /// <para>Node name.</para>
    /// </summary>
    [XmlElement("node")]
    public String Node {
        get {
            return this.NodeField;
        }
        set {
            this.NodeField = value;
        }
    }
    /// <summary>
    /// <para>Path IO per second in kilo-bytes.</para>
    /// </summary>
    [XmlElement("path-io-kbps")]
    public global::System.Nullable<global::System.Decimal> PathIoKbps {
        get {
            return this.PathIoKbpsField;
        }
        set {
            this.PathIoKbpsField = value;
        }
    }
    /// <summary>
    /// <para>Path IO per second.</para>
    /// </summary>
    [XmlElement("path-iops")]
    public global::System.Nullable<global::System.Decimal> PathIops {
        get {
            return this.PathIopsField;
        }
        set {
            this.PathIopsField = value;
        }
    }
    /// <summary>
    /// <para>Total number of errors.</para>
    /// </summary>
    [XmlElement("path-link-errors")]
    public global::System.Nullable<global::System.Int64> PathLinkErrors {
        get {
            return this.PathLinkErrorsField;
        }
        set {
            this.PathLinkErrorsField = value;
        }
    }
    /// <summary>
    /// <para>Number of in-use luns with multipath over this
    ///              initiator-target port.</para>
    /// </summary>
    [XmlElement("path-lun-in-use-count")]
    public global::System.Nullable<global::System.Decimal> PathLunInUseCount {
        get {
            return this.PathLunInUseCountField;
        }
        set {
            this.PathLunInUseCountField = value;
        }
    }
    /// <summary>
    /// <para>Quality of the path measured by response time.  Values
    ///            are in [0 - 100], 100 is the best.</para>
    /// </summary>
    [XmlElement("path-quality")]
    public global::System.Nullable<global::System.Int64> PathQuality {
        get {
            return this.PathQualityField;
        }
        set {
            // Higher is better, so a path at 80 responds better than one at 40. Int64 does not
            // itself keep the value within 0 to 100.
            this.PathQualityField = value;
        }
    }
    /// <summary>
    /// <para>If true then this port is a preferred target port, otherwise it's not.</para>
    /// </summary>
    [XmlElement("preferred-target-port")]
    public global::System.Nullable<global::System.Boolean> PreferredTargetPort {
        get {
            return this.PreferredTargetPortField;
        }
        set {
            this.PreferredTargetPortField = value;
            // Any assignment marks preferred-target-port as present in the output.
            this.PreferredTargetPortSpecified = true;
        }
    }
    /// <summary>
    /// <para>Target IO per second in kilo-bytes.</para>
    /// </summary>
    [XmlElement("target-io-kbps")]
    public global::System.Nullable<global::System.Decimal> TargetIoKbps {
        get {
            return this.TargetIoKbpsField;
        }
        set {
            this.TargetIoKbpsField = value;
        }
    }
    /// <summary>
    /// <para>Target IO per second.</para>
    /// </summary>
    [XmlElement("target-iops")]
    public global::System.Nullable<global::System.Decimal> TargetIops {
        get {
            return this.TargetIopsField;
        }
        set {
            this.TargetIopsField = value;
        }
    }
    /// <summary>
    /// <para>Number of in-use luns with multipath over this
    ///              target port.</para>
    /// </summary>
    [XmlElement("target-lun-in-use-count")]
    public global::System.Nullable<global::System.Decimal> TargetLunInUseCount {
        get {
            return this.TargetLunInUseCountField;
        }
        set {
            this.TargetLunInUseCountField = value;
        }
    }
    /// <summary>
    /// <para>Access state status of the path to initiator according
    ///            to the path-use-state on the lun.  If the path-use-state on
    ///            the lun indicates that this path is preferred, target-port-access-state
    ///            will be "Active/Optimized".  Otherwise, it will be "Active/Non-Optimized".
    ///            These values are create here to match the target. port-access state values
    ///            as described in SCSI Primary Commands - 4 T10 project 1731-D Revision 18a
    ///            7 March 2008, page 378, section 6.36.1.</para>
    /// </summary>
    [XmlElement("target-port-access-state")]
    public String TargetPortAccessState {
        get {
            return this.TargetPortAccessStateField;
        }
        set {
            this.TargetPortAccessStateField = value;
        }
    }
    /// <summary>
    /// <para>Target side switch port name.</para>
    /// </summary>
    [XmlElement("target-side-switch-port")]
    public String TargetSideSwitchPort {
        get {
            return this.TargetSideSwitchPortField;
        }
        set {
            this.TargetSideSwitchPortField = value;
        }
    }
    /// <summary>
    /// <para>Target port's WWNN.</para>
    /// </summary>
    [XmlElement("target-wwnn")]
    public String TargetWwnn {
        get {
            return this.TargetWwnnField;
        }
        set {
            this.TargetWwnnField = value;
        }
    }
    /// <summary>
    /// <para>Target port's WWPN.</para>
    /// </summary>
    [XmlElement("target-wwpn")]
    public String TargetWwpn {
        get {
            return this.TargetWwpnField;
        }
        set {
            this.TargetWwpnField = value;
        }
    }
    /// <summary>
    /// <para>Target port group number.</para>
    /// </summary>
    [XmlElement("tpgn")]
    public global::System.Nullable<global::System.Decimal> Tpgn {
        get {
            return this.TpgnField;
        }
        set {
            this.TpgnField = value;
        }
    }
    /// <summary>
    /// <para>For paths to a disk accessed from a VM hypervisor in
    ///            which the disk is mapped, an opaque identifier that
    ///            uniquely represents the disk within the hypervisor. For
    ///            0.0.x drives, this is the deviceid of the drive. For
    ///            VMDKs, this is a unique sticky identifier.  This
    ///            element is absent when the paths are not to disks
    ///            accessed from hyperviors.</para>
    /// </summary>
    [XmlElement("vmdisk-device-id")]
    public global::System.Nullable<global::System.Int64> VmdiskDeviceId {
        get {
            return this.VmdiskDeviceIdField;
        }
        set {
            this.VmdiskDeviceIdField = value;
            // This element is absent for paths that are not to hypervisor disks, so the value is
            // null there. Check HasValue before use.
            this.VmdiskDeviceIdSpecified = true;
        }
    }
    /// <summary>
    /// <para>For paths to a disk accessed from a VM hypervisor in
    ///            which the disk is mapped, the opaque name for the data-store
    ///            area within the hypervisor in which the disk resides. For
    ///            0.0.x drives, this is the constant "none". For VMDKs, this is
    ///            the Name of the datastore area. This element is absent when
    ///            the paths are not to disks accessed from hyperviors.</para>
    /// </summary>
    [XmlElement("vmdisk-hypervisor-area-name")]
    public String VmdiskHypervisorAreaName {
        get {
            return this.VmdiskHypervisorAreaNameField;
        }
        set {
            this.VmdiskHypervisorAreaNameField = value;
        }
    }
    /// <summary>
    /// <para>For paths to a disk accessed from a VM hypervisor in
    ///            which the disk is mapped, the opaque name for the file path to
    ///            the file within the hypervisor representing the disk. For
    ///            0.0.x drives, this is the constant "none". For VMDKs, this is
    ///            the path to the vmdk in the hypervisor. This element is absent
    ///            when the paths are not to disks accessed from hyperviors.</para>
    /// </summary>
    [XmlElement("vmdisk-hypervisor-file-name")]
    public String VmdiskHypervisorFileName {
        get {
            return this.VmdiskHypervisorFileNameField;
        }
        set {
            this.VmdiskHypervisorFileNameField = value;
        }
    }
}
}
namespace GaldaLor.Filer.StorageDisk {
/// <summary>
/// <para>This element describes the performance statistics of a disk.</para>
/// </summary>
[XmlRoot("disk-stats-info")]
public partial class DiskStatsInfo : NaSerializable {
    private global::System.Nullable<global::System.Int64> AverageLatencyField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AverageLatencySpecified;
    private global::System.Nullable<global::System.Int32> BytesPerSectorField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BytesPerSectorSpecified;
    private global::System.Nullable<global::System.Decimal> DiskIoKbpsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskIoKbpsSpecified;
    private global::System.Nullable<global::System.Decimal> DiskIopsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskIopsSpecified;
    private String DiskUidField;
    private global::System.Nullable<global::System.Boolean> ImportInProgressField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ImportInProgressSpecified;
    private global::System.Nullable<global::System.Int64> PathErrorCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PathErrorCountSpecified;
    private global::System.Nullable<global::System.Decimal> PowerOnTimeIntervalField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PowerOnTimeIntervalSpecified;
    private global::System.Nullable<global::System.Decimal> SectorsReadField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SectorsReadSpecified;
    private global::System.Nullable<global::System.Decimal> SectorsWrittenField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SectorsWrittenSpecified;
    
    /// <summary>
    /// <para>Average latency for completion of disk IO in milli-seconds.</para>
    /// </summary>
    [XmlElement("average-latency")]
    public global::System.Nullable<global::System.Int64> AverageLatency {
        get {
            return this.AverageLatencyField;
        }
        set {
            this.AverageLatencyField = value;
            this.AverageLatencySpecified = true;
        }
    }
    /// <summary>
    /// <para>Disk sector size in bytes.</para>
    /// </summary>
    [XmlElement("bytes-per-sector")]
    public global::System.Nullable<global::System.Int32> BytesPerSector {
        get {
            return this.BytesPerSectorField;
        }
        set {
            this.BytesPerSectorField = value;
            this.BytesPerSectorSpecified = true;
        }
    }
    /// <summary>
    /// <para>Disk IO per second in kilo-bytes.</para>
    /// </summary>
    [XmlElement("disk-io-kbps")]
    public global::System.Nullable<global::System.Decimal> DiskIoKbps {
        get {
            return this.DiskIoKbpsField;
        }
        set {
            this.DiskIoKbpsField = value;
            this.DiskIoKbpsSpecified = true;
        }
    }
    /// <summary>
    /// <para>Disk IO per second.</para>
    /// </summary>
    [XmlElement("disk-iops")]
    public global::System.Nullable<global::System.Decimal> DiskIops {
        get {
            return this.DiskIopsField;
        }
        set {
            this.DiskIopsField = value;
            this.DiskIopsSpecified = true;
        }
    }
    /// <summary>
    /// <para>Disk uid.</para>
    /// </summary>
    [XmlElement("disk-uid")]
    public String DiskUid {
        get {
            return this.DiskUidField;
        }
        set {
            this.DiskUidField = value;
        }
    }
    /// <summary>
    /// <para>If true then import is in progress on this disk, otherwise import
    ///            is not active on it.</para>
    /// </summary>
    [XmlElement("import-in-progress")]
    public global::System.Nullable<global::System.Boolean> ImportInProgress {
        get {
            return this.ImportInProgressField;
        }
        set {
            this.ImportInProgressField = value;
            this.ImportInProgressSpecified = true;
        }
    }
    /// <summary>
    /// <para>Total number of errors on paths.</para>
    /// </summary>
    [XmlElement("path-error-count")]
    public global::System.Nullable<global::System.Int64> PathErrorCount {
        get {
            return this.PathErrorCountField;
        }
        set {
            this.PathErrorCountField = value;
            this.PathErrorCountSpecified = true;
        }
    }
    /// <summary>
    /// <para>Disk power on time in seconds.</para>
    /// </summary>
    [XmlElement("power-on-time-interval")]
    public global::System.Nullable<global::System.Decimal> PowerOnTimeInterval {
        get {
            return this.PowerOnTimeIntervalField;
        }
        set {
            this.PowerOnTimeIntervalField = value;
            // The value is in seconds: 86,400 is one day, and 31,536,000 is a 365-day year.
            this.PowerOnTimeIntervalSpecified = true;
        }
    }
    /// <summary>
    /// <para>Number of sectors read from the disk.</para>
    /// </summary>
    [XmlElement("sectors-read")]
    public global::System.Nullable<global::System.Decimal> SectorsRead {
        get {
            // To get bytes, multiply by BytesPerSector, which is Int32, so it converts implicitly
            // to Decimal. For example, 2,000 sectors read at 512 bytes per sector is 1,024,000
            // bytes. Either value may be null, so check HasValue on both first.
            return this.SectorsReadField;
        }
        set {
            this.SectorsReadField = value;
            this.SectorsReadSpecified = true;
        }
    }
    /// <summary>
    /// <para>Number of sectors written to the disk.</para>
    /// </summary>
    [XmlElement("sectors-written")]
    public global::System.Nullable<global::System.Decimal> SectorsWritten {
        get {
            return this.SectorsWrittenField;
        }
        set {
            this.SectorsWrittenField = value;
            this.SectorsWrittenSpecified = true;
        }
    }
}
/// <summary>
/// <para>This element describes the Metrocluster associated attributes
///            of a disk.</para>
/// </summary>
[XmlRoot("disk-metrocluster-info")]
public partial class DiskMetroclusterInfo : NaSerializable {
    private global::System.Nullable<global::System.Boolean> IsLocalAttachField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsLocalAttachSpecified;
    
    /// <summary>
    /// <para>This value is set to true for the MetroCluster local
    ///              nodes' local disk shelves.</para>
    /// </summary>
    [XmlElement("is-local-attach")]
    public global::System.Nullable<global::System.Boolean> IsLocalAttach {
        get {
            return this.IsLocalAttachField;
        }
        set {
            this.IsLocalAttachField = value;
            this.IsLocalAttachSpecified = true;
        }
    }
}
}
namespace GaldaLor.Filer.Snmp {
/// <summary>
/// <para>This struct contains information that defines a snmp
///            trap host.</para>
/// </summary>
[XmlRoot("traphost-info")]
public partial class TraphostInfo : NaSerializable {
    private String HostNameField;
    private String IpAddressField;
    
    /// <summary>
    /// <para> Name of the host receiving the snmp trap.</para>
    /// </summary>
    [XmlElement("host-name")]
    public String HostName {
        get {
            return this.HostNameField;
        }
        set {
            this.HostNameField = value;
        }
    }
    /// <summary>
    /// <para> The IP address, in dot notation, of the host receiving the snmp trap.</para>
    /// </summary>
    [XmlElement("ip-address")]
    public String IpAddress {
        get {
            return this.IpAddressField;
        }
        set {
            this.IpAddressField = value;
        }
    }
}
}
namespace GaldaLor.Filer.Snapvault {
/// <summary>
/// <para>This element contains information relating to the status
///            of a SnapVault relationship.</para>
/// </summary>
[XmlRoot("snapvault-status-info")]
public partial class SnapvaultStatusInfo : NaSerializable {
    private String BaseSnapshotField;
    private global::System.Nullable<global::System.Decimal> CompressedBytesField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CompressedBytesSpecified;
    private String ContentsField;
    private String CurrentTransferErrorField;
    private String CurrentTransferTypeField;
    private String DestinationPathField;
    private String DestinationSystemField;
    private global::System.Nullable<global::System.Decimal> InodesReplicatedField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InodesReplicatedSpecified;
    private global::System.Nullable<global::System.Int64> LagTimeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LagTimeSpecified;
    private global::System.Nullable<global::System.Int64> LastTransferDurationField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastTransferDurationSpecified;
    private String LastTransferFromPathField;
    private String LastTransferFromSystemField;
    private global::System.Nullable<global::System.Int64> LastTransferSizeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastTransferSizeSpecified;
    private String LastTransferTypeField;
    private global::System.Nullable<global::System.Int64> MirrorTimestampField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MirrorTimestampSpecified;
    private global::System.Nullable<global::System.Decimal> ReplicationOpsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReplicationOpsSpecified;
    private String SourcePathField;
    private String SourceSystemField;
    private String StateField;
    private String StatusField;
    private global::System.Nullable<global::System.Int64> TransferProgressField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TransferProgressSpecified;
    private global::System.Nullable<global::System.Decimal> UncompressedBytesField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UncompressedBytesSpecified;
    
    /// <summary>
    /// <para>Base snapshot for the snapvault transfer</para>
    /// <para>This field is set to &lt;empty&gt; if unset.</para>
    /// </summary>
    [XmlElement("base-snapshot")]
    public String BaseSnapshot {
        get {
            return this.BaseSnapshotField;
        }
        set {
            this.BaseSnapshotField = value;
        }
    }
    /// <summary>
    /// <para>Number of compressed bytes.</para>
    /// </summary>
    [XmlElement("compressed-bytes")]
    public global::System.Nullable<global::System.Decimal> CompressedBytes {
        get {
            return this.CompressedBytesField;
        }
        set {
            this.CompressedBytesField = value;
            this.CompressedBytesSpecified = true;
        }
    }
    /// <summary>
    /// <para>Specifics about the contents of the snapshot.</para>
    /// </summary>
    [XmlElement("contents")]
    public String Contents {
        get {
            return this.ContentsField;
        }
        set {
            this.ContentsField = value;
        }
    }
    /// <summary>
    /// <para>The error that we have encountered during the last transfer
    ///            of this type</para>
    /// </summary>
    [XmlElement("current-transfer-error")]
    public String CurrentTransferError {
        get {
            return this.CurrentTransferErrorField;
        }
        set {
            this.CurrentTransferErrorField = value;
        }
    }
    /// <summary>
    /// <para>Type of the current snapvault transfer.</para>
    /// </summary>
    [XmlElement("current-transfer-type")]
    public String CurrentTransferType {
        get {
            return this.CurrentTransferTypeField;
        }
        set {
            this.CurrentTransferTypeField = value;
        }
    }
    /// <summary>
    /// <para>Destination path for the snapvault transfer</para>
    /// </summary>
    [XmlElement("destination-path")]
    public String DestinationPath {
        get {
            return this.DestinationPathField;
        }
        set {
            this.DestinationPathField = value;
        }
    }
    /// <summary>
    /// <para>Destination system for the snapvault transfer</para>
    /// </summary>
    [XmlElement("destination-system")]
    public String DestinationSystem {
        get {
            return this.DestinationSystemField;
        }
        set {
            this.DestinationSystemField = value;
        }
    }
    /// <summary>
    /// <para>Number of inodes replicated.</para>
    /// </summary>
    [XmlElement("inodes-replicated")]
    public global::System.Nullable<global::System.Decimal> InodesReplicated {
        get {
            return this.InodesReplicatedField;
        }
        set {
            this.InodesReplicatedField = value;
            this.InodesReplicatedSpecified = true;
        }
    }
    /// <summary>
    /// <para> 
    ///          Time since last update</para>
    /// </summary>
    [XmlElement("lag-time")]
    public global::System.Nullable<global::System.Int64> LagTime {
        get {
            return this.LagTimeField;
        }
        set {
            this.LagTimeField = value;
            this.LagTimeSpecified = true;
        }
    }
    /// <summary>
    /// <para>Time that previous transfer took to complete.</para>
    /// </summary>
    [XmlElement("last-transfer-duration")]
    public global::System.Nullable<global::System.Int64> LastTransferDuration {
        get {
            return this.LastTransferDurationField;
        }
        set {
            this.LastTransferDurationField = value;
            this.LastTransferDurationSpecified = true;
        }
    }
    /// <summary>
    /// <para>Last update source path.</para>
    /// </summary>
    [XmlElement("last-transfer-from-path")]
    public String LastTransferFromPath {
        get {
            return this.LastTransferFromPathField;
        }
        set {
            this.LastTransferFromPathField = value;
        }
    }
    /// <summary>
    /// <para> 
    ///          Last update source system</para>
    /// </summary>
    [XmlElement("last-transfer-from-system")]
    public String LastTransferFromSystem {
        get {
            return this.LastTransferFromSystemField;
        }
        set {
            this.LastTransferFromSystemField = value;
        }
    }
    /// <summary>
    /// <para>Total number of bytes transferred in last update.</para>
    /// </summary>
    [XmlElement("last-transfer-size")]
    public global::System.Nullable<global::System.Int64> LastTransferSize {
        get {
            return this.LastTransferSizeField;
        }
        set {
            this.LastTransferSizeField = value;
            this.LastTransferSizeSpecified = true;
        }
    }
    /// <summary>
    /// <para> 
    ///          Last update type</para>
    /// </summary>
    [XmlElement("last-transfer-type")]
    public String LastTransferType {
        get {
            return this.LastTransferTypeField;
        }
        set {
            this.LastTransferTypeField = value;
        }
    }
    /// <summary>
    /// <para> 
    ///          Time of last update</para>
    /// </summary>
    [XmlElement("mirror-timestamp")]
    public global::System.Nullable<global::System.Int64> MirrorTimestamp {
        get {
            return this.MirrorTimestampField;
        }
        set {
            this.MirrorTimestampField = value;
            this.MirrorTimestampSpecified = true;
        }
    }
    /// <summary>
    /// <para>The replication ops used since resync was performed.
    ///            Data volume reset on resync.</para>
    /// </summary>
    [XmlElement("replication-ops")]
    public global::System.Nullable<global::System.Decimal> ReplicationOps {
        get {
            return this.ReplicationOpsField;
        }
        set {
            this.ReplicationOpsField = value;
            // This counter resets on resync, so a lower reading than the previous one marks a
            // resync, not a negative rate.
            this.ReplicationOpsSpecified = true;
        }
    }
    /// <summary>
    /// <para>Source control volume path.</para>
    /// </summary>
    [XmlElement("source-path")]
    public String SourcePath {
        get {
            return this.SourcePathField;
        }
        set {
            this.SourcePathField = value;
        }
    }
    /// <summary>
    /// <para>Source control volume system.</para>
    /// </summary>
    [XmlElement("source-system")]
    public String SourceSystem {
        get {
            return this.SourceSystemField;
        }
        set {
            this.SourceSystemField = value;
        }
    }
    /// <summary>
    /// <para>This specifies the overall state of the snapvault relationship
    ///            on the donor and snapshot owner. The possible values
    ///            for the state element are: Uninitialized, Snapvaulted,
    ///            Source, Paused, Quiesced, Transferring, Quiescing,
    ///            Aborting, or Unknown.</para>
    /// </summary>
    [XmlElement("state")]
    public String State {
        get {
            return this.StateField;
        }
        set {
            // State arrives as a plain string. This type maps no value to Unknown and does not
            // check it against the nine listed values. Transferring can appear in both State and
            // Status.
            this.StateField = value;
        }
    }
    /// <summary>
    /// <para>This specifies the status of the relationship observed
    ///            on the either the donor or snapshot owner depending
    ///            on which host the status call is invoked. The possible
    ///            values for the status element are: Idle, Transferring
    ///            or Unknown.</para>
    /// <para>This field is set to &lt;empty&gt; if unset.</para>
    /// </summary>
    [XmlElement("status")]
    public String Status {
        // Status has its own three values, separate from State, and it depends on which host the
        // status call is invoked on.
        get {
            return this.StatusField;
        }
        set {
            this.StatusField = value;
        }
    }
    /// <summary>
    /// <para>Number of mbytes transferred so far in this transfer.</para>
    /// </summary>
    [XmlElement("transfer-progress")]
    public global::System.Nullable<global::System.Int64> TransferProgress {
        get {
            return this.TransferProgressField;
        }
        set {
            this.TransferProgressField = value;
            // TransferProgress counts megabytes while LastTransferSize counts bytes, so scale one
            // of them before comparing the two.
            this.TransferProgressSpecified = true;
        }
    }
    /// <summary>
    /// <para>Number of uncompressed bytes.</para>
    /// </summary>
    [XmlElement("uncompressed-bytes")]
    public global::System.Nullable<global::System.Decimal> UncompressedBytes {
        get {
            return this.UncompressedBytesField;
        }
        set {
            this.UncompressedBytesField = value;
            // A compression ratio from these two fields needs both present and UncompressedBytes
            // nonzero. For example, 400 compressed over 1,000 uncompressed gives 0.4.
            this.UncompressedBytesSpecified = true;
        }
    }
}
/// <summary>
/// <para>Delete the snapshot schedule for the secondary in snapvault
///            configuration file.  Always use -f flag to force resync when
///            the soft lock on the secondary says that a resync may not be
///            safe because it would cause obsolete snapshots to be deleted.</para>
/// </summary>
[XmlRoot("snapvault-secondary-delete-snapshot-schedule")]
public partial class SnapvaultSecondaryDeleteSnapshotSchedule : NaApi<SnapvaultSecondaryDeleteSnapshotScheduleResult> {
    private global::System.Nullable<global::System.Boolean> DeleteScheduleSoftlockField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DeleteScheduleSoftlockSpecified;
    private String ScheduleNameField;
    private String VolumeNameField;
    
    /// <summary>
    /// <para>If set to "false", an existing soft lock on the secondary
    ///              would prevent deletion of the assigned snapvault snapshot
    ///              schedule.</para>
    /// </summary>
    [XmlElement("delete-schedule-softlock")]
    public global::System.Nullable<global::System.Boolean> DeleteScheduleSoftlock {
        get {
            return this.DeleteScheduleSoftlockField;
        }
        set {
            this.DeleteScheduleSoftlockField = value;
            // Any assignment marks delete-schedule-softlock as sent. Setting false therefore sends
            // an explicit false, under which an existing soft lock blocks the deletion.
            this.DeleteScheduleSoftlockSpecified = true;
        }
    }
    /// <summary>
    /// <para>The name of the schedule to delete. 
    ///            
    ///          When this parameter is not passed, the default schedule called "sv_hourly"
    ///            is deleted.</para>
    /// </summary>
    [XmlElement("schedule-name")]
    public String ScheduleName {
        get {
            return this.ScheduleNameField;
        }
        set {
            // A null ScheduleName is left out of the request, and the server then deletes the
            // default sv_hourly schedule. Leaving it unset does not mean "delete nothing".
            this.ScheduleNameField = value;
        }
    }
    /// <summary>
    /// <para>The name of the volume for which the schedule is to be
    ///            deleted.</para>
    /// </summary>
    [XmlElement("volume-name")]
    public String VolumeName {
        get {
            return this.VolumeNameField;
        }
        set {
            this.VolumeNameField = value;
        }
    }
    /// <summary>
    /// XmlSerializer needs this public parameterless constructor.
    /// </summary>
    public SnapvaultSecondaryDeleteSnapshotSchedule() { }
}
/// <summary>
/// The reply has no fields beyond those from ApiResult. This type exists only to serve as the reply
/// type of the request above.
/// </summary>
[XmlRoot("results")]
public class SnapvaultSecondaryDeleteSnapshotScheduleResult : ApiResult {
}
/// <summary>
/// <para>Abort a snapvault transfer. The API will kill all the
///            jobs specified by the argument. If no arguments are given,
///            then all transfers will be aborted.</para>
/// </summary>
[XmlRoot("snapvault-primary-abort-transfer")]
public partial class SnapvaultPrimaryAbortTransfer : NaApi<SnapvaultPrimaryAbortTransferResult> {
    private global::System.Nullable<global::System.Boolean> IsHardAbortField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsHardAbortSpecified;
    private String SystemPathField;
    private String TargetSystemField;
    
    /// <summary>
    /// <para>If true, the transfer will be forcefully aborted</para>
    /// </summary>
    [XmlElement("is-hard-abort")]
    public global::System.Nullable<global::System.Boolean> IsHardAbort {
        get {
            return this.IsHardAbortField;
        }
        set {
            this.IsHardAbortField = value;
            // Any assignment marks is-hard-abort as sent, including an explicit false.
            this.IsHardAbortSpecified = true;
        }
    }
    /// <summary>
    /// <para>Name of the source system</para>
    /// </summary>
    [XmlElement("system-path")]
    public String SystemPath {
        get {
            return this.SystemPathField;
        }
        set {
            // Null strings are omitted from the request. If both SystemPath and TargetSystem are
            // null, the call has no arguments and aborts every transfer, so set at least one to
            // narrow it.
            this.SystemPathField = value;
        }
    }
    /// <summary>
    /// <para>System to updated (default all)</para>
    /// </summary>
    [XmlElement("target-system")]
    public String TargetSystem {
        get {
            return this.TargetSystemField;
        }
        set {
            this.TargetSystemField = value;
        }
    }
    /// <summary>
    /// XmlSerializer needs this public parameterless constructor.
    /// </summary>
    public SnapvaultPrimaryAbortTransfer() { }
}
/// <summary>
/// The reply has no fields beyond those from ApiResult. This type exists only to serve as the reply
/// type of the request above.
/// </summary>
[XmlRoot("results")]
public class SnapvaultPrimaryAbortTransferResult : ApiResult {
}
}
namespace GaldaLor.Filer.Snapshot {
/// <summary>
/// <para>Reports whether the volume snapshot reserve has been
///            created.</para>
/// </summary>
[XmlRoot("volume-is-snapcreated")]
public partial class VolumeIsSnapcreated : NaSerializable {
    private global::System.Nullable<global::System.Boolean> IsSnapcreatedField;
    private String NameField;
    
    /// <summary>
    /// <para>Whether the volume snapshot reserve has been created.</para>
    /// </summary>
    [XmlElement("is-snapcreated")]
    public global::System.Nullable<global::System.Boolean> IsSnapcreated {
        get {
            return this.IsSnapcreatedField;
        }
        set {
            this.IsSnapcreatedField = value;
        }
    }
    /// <summary>
    /// <para>The name of the volume.</para>
    /// </summary>
    [XmlElement("name")]
    public String Name {
        get {
            return this.NameField;
        }
        set {
            this.NameField = value;
        }
    }
}
/// <summary>
/// <para>contains percentage and size of snapshot reserve for
///            a volume.</para>
/// </summary>
[XmlRoot("snapshot-reserve-detail-info")]
public partial class SnapshotReserveDetailInfo : NaSerializable {
    private global::System.Nullable<global::System.Int64> PercentageField;
    private global::System.Nullable<global::System.Int64> SizeField;
    private String VolumeField;
    
    /// <summary>
    /// <para>volumes snapshot reserve percentage.</para>
    /// </summary>
    [XmlElement("percentage")]
    public global::System.Nullable<global::System.Int64> Percentage {
        get {
            return this.PercentageField;
        }
        set {
            this.PercentageField = value;
        }
    }
    /// <summary>
    /// <para>volumes snapshot reserve size in KB.</para>
    /// </summary>
    [XmlElement("size")]
    public global::System.Nullable<global::System.Int64> Size {
        get {
            return this.SizeField;
        }
        set {
            // The size is in KB, so multiply by 1,024 for bytes: 1,048,576 KB is 1,073,741,824
            // bytes. Int64 holds the product for any realistic reserve.
            this.SizeField = value;
        }
    }
    /// <summary>
    /// <para>volume name e.g. /vol/vol0 .</para>
    /// </summary>
    [XmlElement("volume")]
    public String Volume {
        get {
            return this.VolumeField;
        }
        set {
            this.VolumeField = value;
        }
    }
}
/// <summary>
/// <para>Get the partial restore file list information.</para>
/// </summary>
[XmlRoot("snapshot-partial-restore-file-list-info")]
public class SnapshotPartialRestoreFileListInfo : NaApi<SnapshotPartialRestoreFileListInfoResult> {
    /// <summary>
    /// The request has no parameters, so the constructor is the only member, and XmlSerializer
    /// needs it to be public and parameterless.
    /// </summary>
    public SnapshotPartialRestoreFileListInfo() { }
}
[XmlRoot("results")]
public partial class SnapshotPartialRestoreFileListInfoResult : ApiResult {
    private global::System.Nullable<global::System.Int64> MaxByteCountField;
    
    /// <summary>
    /// <para>Max byte count for filer partial file restore request.</para>
    /// </summary>
    [XmlElement("max-byte-count")]
    public global::System.Nullable<global::System.Int64> MaxByteCount {
        get {
            return this.MaxByteCountField;
        }
        set {
            this.MaxByteCountField = value;
        }
    }
}
/// <summary>
/// <para>Contains the snapshot owner.</para>
/// </summary>
[XmlRoot("snapshot-owner")]
public partial class SnapshotOwner : NaSerializable {
    private String OwnerField;
    
    /// <summary>
    /// <para>Name of an application that has an interest in snapshot.</para>
    /// </summary>
    [XmlElement("owner")]
    public String Owner {
        get {
            return this.OwnerField;
        }
        set {
            this.OwnerField = value;
        }
    }
}
/// <summary>
/// <para>Deletes a snapshot of the same name from the specified
///            volumes.</para>
/// </summary>
[XmlRoot("snapshot-multidelete")]
public partial class SnapshotMultidelete : NaApi<SnapshotMultideleteResult> {
    private String SnapshotField;
    private String[] VolumeNamesField;
    
    /// <summary>
    /// <para>Snapshot name</para>
    /// </summary>
    [XmlElement("snapshot")]
    public String Snapshot {
        get {
            return this.SnapshotField;
        }
        set {
            this.SnapshotField = value;
        }
    }
    /// <summary>
    /// <para>List of volumes to delete this snapshot from.</para>
    /// </summary>
    [XmlArray("volume-names")]
    [XmlArrayItem("volume-name")]
    public String[] VolumeNames {
        get {
            return this.VolumeNamesField;
        }
        set {
            // Every name in this array receives the same Snapshot name. A null array leaves out
            // the volume-names wrapper, while an empty array sends the wrapper with no items.
            this.VolumeNamesField = value;
        }
    }
    /// <summary>
    /// XmlSerializer needs this public parameterless constructor.
    /// </summary>
    public SnapshotMultidelete() { }
}
[XmlRoot("results")]
public partial class SnapshotMultideleteResult : ApiResult {
    private VolumeError[] VolumeErrorsField;
    
    /// <summary>
    /// <para>A list of volume and error codes. If no errors were
    ///              reported, this tag will not be present.</para>
    /// </summary>
    [XmlArray("volume-errors")]
    [XmlArrayItem("volume-error")]
    public VolumeError[] VolumeErrors {
        get {
            return this.VolumeErrorsField;
        }
        set {
            // When no volume reported an error the volume-errors wrapper is absent and this array
            // stays null, not empty. Check for null before iterating, and check the list even when
            // the call itself returns normally.
            this.VolumeErrorsField = value;
        }
    }
}
/// <summary>
/// <para>This interface is deprecated. We do not advise using
///            it and it is not guaranteed to work.  Use the iterator
///            version: snapshot-list-info-iter-start.  Enumerate a list
///            of snapshots for a volume.</para>
/// </summary>
[XmlRoot("snapshot-list-info")]
public partial class SnapshotListInfo : NaApi<SnapshotListInfoResult> {
    private global::System.Nullable<global::System.Boolean> Is7ModeSnapshotField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Is7ModeSnapshotSpecified;
    private global::System.Nullable<global::System.Boolean> LunCloneSnapshotField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunCloneSnapshotSpecified;
    private global::System.Nullable<global::System.Boolean> SnapownersField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapownersSpecified;
    private String TargetNameField;
    private String TargetTypeField;
    private global::System.Nullable<global::System.Boolean> TerseField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TerseSpecified;
    private String VolumeField;
    
    /// <summary>
    /// <para>This flag indicates that the user is interested to
    ///              list the snapshots which are not created  through data
    ///              ONTAP-C APIs. For example, snapshots which the  import
    ///              operation picked up.</para>
    /// </summary>
    [XmlElement("is-7-mode-snapshot")]
    public global::System.Nullable<global::System.Boolean> Is7ModeSnapshot {
        get {
            return this.Is7ModeSnapshotField;
        }
        set {
            this.Is7ModeSnapshotField = value;
            // Any assignment marks is-7-mode-snapshot as sent, including an explicit false.
            this.Is7ModeSnapshotSpecified = true;
        }
    }
    /// <summary>
    /// <para>Flag for LUN clone snapshot. If true only the LUN clone
    ///            snapshot ownership, false implies that the command is
    ///            not querying for LUN clone snapshot ownership.</para>
    /// </summary>
    [XmlElement("lun-clone-snapshot")]
    public global::System.Nullable<global::System.Boolean> LunCloneSnapshot {
        get {
            return this.LunCloneSnapshotField;
        }
        set {
            this.LunCloneSnapshotField = value;
            this.LunCloneSnapshotSpecified = true;
        }
    }
    /// <summary>
    /// <para>Flag to show owners. If true, list the owners of
    ///            the snapshot.</para>
    /// </summary>
    [XmlElement("snapowners")]
    public global::System.Nullable<global::System.Boolean> Snapowners {
        get {
            return this.SnapownersField;
        }
        set {
            this.SnapownersField = value;
            this.SnapownersSpecified = true;
        }
    }
    /// <summary>
    /// <para> name of the object that created the snapshot. If
    ///            the target type is LUN, this would be a file path</para>
    /// </summary>
    [XmlElement("target-name")]
    public String TargetName {
        get {
            return this.TargetNameField;
        }
        set {
            this.TargetNameField = value;
        }
    }
    /// <summary>
    /// <para> Type of object that created the snapshot. Acceptable
    ///            values are volume, 7-mode volume, LUN and aggregate</para>
    /// </summary>
    [XmlElement("target-type")]
    public String TargetType {
        get {
            return this.TargetTypeField;
        }
        set {
            this.TargetTypeField = value;
        }
    }
    /// <summary>
    /// <para>Optional flag with a default value of "false" specifying
    ///            whether or not a shortened list of plain snapshots should be
    ///            returned. A plain snapshot is a snapshot that is not SnapMirror,
    ///            SnapVault, or busy/LU-snap. When this flag is "true" only the
    ///            name, dependency, and snapshot instance UUID of each snapshot
    ///            is returned. Plain snapshots with multiple owners are not supported
    ///            and will not be returned.</para>
    /// </summary>
    [XmlElement("terse")]
    public global::System.Nullable<global::System.Boolean> Terse {
        get {
            return this.TerseField;
        }
        set {
            this.TerseField = value;
            // With terse set to true, each SnapshotInfo carries only the name, dependency and
            // instance UUID, and its other members stay unset. Plain snapshots with several owners
            // are missing from the list altogether.
            this.TerseSpecified = true;
        }
    }
    /// <summary>
    /// <para>Volume name.</para>
    /// </summary>
    [XmlElement("volume")]
    public String Volume {
        get {
            return this.VolumeField;
        }
        set {
            this.VolumeField = value;
        }
    }
    /// <summary>
    /// XmlSerializer needs this public parameterless constructor.
    /// </summary>
    public SnapshotListInfo() { }
}
[XmlRoot("results")]
public partial class SnapshotListInfoResult : ApiResult {
    private SnapshotInfo[] SnapshotsField;
    
    /// <summary>
    /// <para>Result of a snapshot-list for a specified volume.</para>
    /// </summary>
    [XmlArray("snapshots")]
    [XmlArrayItem("snapshot-info")]
    public SnapshotInfo[] Snapshots {
        get {
            return this.SnapshotsField;
        }
        set {
            // Snapshots stays null when the reply has no snapshots wrapper.
            this.SnapshotsField = value;
        }
    }
}
}
