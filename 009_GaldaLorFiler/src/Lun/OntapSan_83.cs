/*
 * Defines the request and result shapes for a filer's XML call protocol, which XmlSerializer reads
 * and writes. Each request class derives from NaApi<TResult>, and its generic argument pairs it
 * with the ApiResult subclass for that call; nested records derive from NaSerializable. The
 * classes hold no logic beyond storing values. The XmlRoot, XmlElement, XmlArray and XmlArrayItem
 * strings fix the wire names, so renaming a property leaves the XML unchanged, but editing an
 * attribute string changes it. Some optional value-type members are paired with a public
 * XxxSpecified flag that the setter raises, and that flag decides whether the element is sent.
 */
using System.Xml.Serialization;
using GaldaLor.Filer.Lun;
using GaldaLor.Filer.LicenseV2;
using GaldaLor.Filer.Ic;
using GaldaLor.Filer.Flash;
using GaldaLor.Filer.File;
using GaldaLor.Filer.Fc;
using GaldaLor.Filer.Fcp;
using GaldaLor.Filer.Diagnosis;
using GaldaLor.Filer.Cifs;
using GaldaLor.Filer.Cf;
using GaldaLor.Filer.Aggr;
using GaldaLor.Filer.Vserver.Vserver;
using GaldaLor.Filer.Vserver.Vscan;

namespace GaldaLor.Filer.Lun {
	[XmlRootAttribute("lun-set-select-attribute")]
	public partial class LunSetSelectAttribute : NaApi<LunSetSelectAttributeResult> {
		/// <summary>
		/// Path and SelectValue are plain strings with no Specified flag. XmlSerializer leaves out
		/// an element whose string is null, so a member that is never assigned is simply not sent.
		/// </summary>
		private string PathField;
		private string SelectValueField;
		[XmlElementAttribute("path")]
		public string Path {
			get {
				return this.PathField;
			}
			set {
				this.PathField = value;
			}
		}
		[XmlElementAttribute("select-value")]
		public string SelectValue {
			get {
				return this.SelectValueField;
			}
			set {
				this.SelectValueField = value;
			}
		}
	}

	/// <summary>
	/// Every result class in this document uses the root name "results", so the root name cannot
	/// tell them apart. Only the NaApi generic argument ties this class to LunSetSelectAttribute.
	/// </summary>
	[XmlRootAttribute("results")]
	public class LunSetSelectAttributeResult : ApiResult {
	}

	[XmlRootAttribute("lun-map")]
	public partial class LunMap : NaApi<LunMapResult> {
		/// <summary>
		/// XmlSerializer honours the XxxSpecified naming convention: force and lun-id are written
		/// only while ForceSpecified or LunIdSpecified is true. XmlIgnore keeps the flags
		/// themselves out of the XML.
		/// </summary>
		private bool? ForceField;
		/// <summary>
		/// The flag is public, so a caller can reset it to false after assigning Force. That drops
		/// the force element from the request while keeping the stored value.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
		private string InitiatorGroupField;
		private int? LunIdField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunIdSpecified;
		private string PathField;
		[XmlElementAttribute("force")]
		public bool? Force {
			get {
				return this.ForceField;
			}
			set {
				this.ForceField = value;
				// Raising the flag in the setter means any assignment marks the element for
				// output, even an assignment of null. A null Force with the flag set is written as
				// a force element carrying xsi:nil instead of being skipped.
				this.ForceSpecified = true;
			}
		}
		[XmlElementAttribute("initiator-group")]
		public string InitiatorGroup {
			get {
				return this.InitiatorGroupField;
			}
			set {
				this.InitiatorGroupField = value;
			}
		}
		/// <summary>
		/// LunId starts unset, so lun-id is omitted until a value is assigned. For example, new
		/// LunMap { Path = p, InitiatorGroup = g } sends only path and initiator-group, plus
		/// nothing for force.
		/// </summary>
		[XmlElementAttribute("lun-id")]
		public int? LunId {
			get {
				return this.LunIdField;
			}
			set {
				this.LunIdField = value;
				this.LunIdSpecified = true;
			}
		}
		[XmlElementAttribute("path")]
		public string Path {
			get {
				return this.PathField;
			}
			set {
				this.PathField = value;
			}
		}
	}

	[XmlRootAttribute("results")]
	public partial class LunMapResult : ApiResult {
		/// <summary>
		/// LunIdAssigned has no Specified flag. It stays null when the reply has no lun-id-assigned
		/// element, so null means the value was not reported.
		/// </summary>
		private int? LunIdAssignedField;
		[XmlElementAttribute("lun-id-assigned")]
		public int? LunIdAssigned {
			get {
				return this.LunIdAssignedField;
			}
			set {
				this.LunIdAssignedField = value;
			}
		}
	}

	[XmlRootAttribute("lun-get-select-attribute")]
	public partial class LunGetSelectAttribute : NaApi<LunGetSelectAttributeResult> {
		/// <summary>
		/// The only parameter is path, and it is omitted when null. The attribute values come back
		/// in LunGetSelectAttributeResult.
		/// </summary>
		private string PathField;
		[XmlElementAttribute("path")]
		public string Path {
			get {
				return this.PathField;
			}
			set {
				this.PathField = value;
			}
		}
	}

	[XmlRootAttribute("results")]
	public partial class LunGetSelectAttributeResult : ApiResult {
		/// <summary>
		/// CreationTime keeps the reply text unparsed, while CreationTimestamp is parsed as a
		/// 32-bit integer. Timestamp text outside the Int32 range, or text that is not a number,
		/// makes deserialization of the whole reply fail rather than leaving the member null.
		/// </summary>
		private string CreationTimeField;
		private int? CreationTimestampField;
		private string PreviousSerialField;
		private string SelectAttributeField;
		[XmlElementAttribute("creation-time")]
		public string CreationTime {
			get {
				return this.CreationTimeField;
			}
			set {
				this.CreationTimeField = value;
			}
		}
		[XmlElementAttribute("creation-timestamp")]
		public int? CreationTimestamp {
			get {
				return this.CreationTimestampField;
			}
			set {
				this.CreationTimestampField = value;
			}
		}
		[XmlElementAttribute("previous-serial")]
		public string PreviousSerial {
			get {
				return this.PreviousSerialField;
			}
			set {
				this.PreviousSerialField = value;
			}
		}
		[XmlElementAttribute("select-attribute")]
		public string SelectAttribute {
			get {
				return this.SelectAttributeField;
			}
			set {
				this.SelectAttributeField = value;
			}
		}
	}

	[XmlRootAttribute("lun-destroy")]
	public partial class LunDestroy : NaApi<LunDestroyResult> {
		/// <summary>
		/// This uses the same Specified pairing as LunMap.Force. The force element is sent only
		/// after Force has been assigned or ForceSpecified has been set by hand.
		/// </summary>
		private bool? ForceField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
		private string PathField;
		[XmlElementAttribute("force")]
		public bool? Force {
			get {
				return this.ForceField;
			}
			set {
				this.ForceField = value;
				this.ForceSpecified = true;
			}
		}
		[XmlElementAttribute("path")]
		public string Path {
			get {
				return this.PathField;
			}
			set {
				this.PathField = value;
			}
		}
	}

	/// <summary>
	/// The class declares no members of its own, so anything read from the reply comes through
	/// ApiResult.
	/// </summary>
	[XmlRootAttribute("results")]
	public class LunDestroyResult : ApiResult {
	}

	[XmlRootAttribute("clone-status-info")]
	public partial class CloneStatusInfo : NaSerializable {
		/// <summary>
		/// This is a nested record rather than a call, since it derives from NaSerializable instead
		/// of NaApi. The block counts are 64-bit, so totals above Int32.MaxValue parse. Each count
		/// is null when its element is absent, and nothing here relates completed to total.
		/// </summary>
		private long? BlocksCompletedField;
		private long? BlocksTotalField;
		private string PathField;
		[XmlElementAttribute("blocks-completed")]
		public long? BlocksCompleted {
			get {
				return this.BlocksCompletedField;
			}
			set {
				this.BlocksCompletedField = value;
			}
		}
		[XmlElementAttribute("blocks-total")]
		public long? BlocksTotal {
			get {
				return this.BlocksTotalField;
			}
			set {
				this.BlocksTotalField = value;
			}
		}
		[XmlElementAttribute("path")]
		public string Path {
			get {
				return this.PathField;
			}
			set {
				this.PathField = value;
			}
		}
	}
}

namespace GaldaLor.Filer.LicenseV2 {
	[XmlRootAttribute("license-v2-result")]
	public partial class LicenseV2Result : NaSerializable {
		/// <summary>
		/// All three members are strings, so errcode is kept as text and not parsed into a number.
		/// Callers compare codes as strings, and any value is null when its element is absent.
		/// </summary>
		private string DescriptionField;
		private string EntryField;
		private string ErrcodeField;
		[XmlElementAttribute("description")]
		public string Description {
			get {
				return this.DescriptionField;
			}
			set {
				this.DescriptionField = value;
			}
		}
		[XmlElementAttribute("entry")]
		public string Entry {
			get {
				return this.EntryField;
			}
			set {
				this.EntryField = value;
			}
		}
		[XmlElementAttribute("errcode")]
		public string Errcode {
			get {
				return this.ErrcodeField;
			}
			set {
				this.ErrcodeField = value;
			}
		}
	}
}

namespace GaldaLor.Filer.Ic {
	/// <summary>
	/// The call declares no parameters of its own. The result type below pairs with it through the
	/// generic argument.
	/// </summary>
	[XmlRootAttribute("ic-zero-error-stats")]
	public class IcZeroErrorStats : NaApi<IcZeroErrorStatsResult> {
	}

	/// <summary>
	/// The result type adds no members beyond ApiResult.
	/// </summary>
	[XmlRootAttribute("results")]
	public class IcZeroErrorStatsResult : ApiResult {
	}
}

namespace GaldaLor.Filer.Flash {
	[XmlRootAttribute("flash-device-info")]
	public partial class FlashDeviceInfo : NaSerializable {
		/// <summary>
		/// The numeric types follow the reply's values. The erase-cycle average is decimal, so a
		/// fractional value such as 12.5 parses exactly; the other counts and times are 32-bit
		/// ints. None of these members has a Specified flag, so an absent element leaves the member
		/// null.
		/// </summary>
		private decimal? AverageEraseCycleCountField;
		private int? CapacityField;
		private string FirmwareRevisionField;
		private int? LastChangeTimeField;
		private string ModelNameField;
		private string PartNumberField;
		/// <summary>
		/// PercentOnline is stored as reported. Nothing here clamps it to 0 through 100 or checks
		/// it against Status.
		/// </summary>
		private int? PercentOnlineField;
		private string SerialNumberField;
		private int? ServiceTimeField;
		private int? SlotNumberField;
		private string StatusField;
		private string ThresholdProfileField;
		[XmlElementAttribute("average-erase-cycle-count")]
		public decimal? AverageEraseCycleCount {
			get {
				return this.AverageEraseCycleCountField;
			}
			set {
				this.AverageEraseCycleCountField = value;
			}
		}
		[XmlElementAttribute("capacity")]
		public int? Capacity {
			get {
				return this.CapacityField;
			}
			set {
				this.CapacityField = value;
			}
		}
		[XmlElementAttribute("firmware-revision")]
		public string FirmwareRevision {
			get {
				return this.FirmwareRevisionField;
			}
			set {
				this.FirmwareRevisionField = value;
			}
		}
		[XmlElementAttribute("last-change-time")]
		public int? LastChangeTime {
			get {
				return this.LastChangeTimeField;
			}
			set {
				this.LastChangeTimeField = value;
			}
		}
		[XmlElementAttribute("model-name")]
		public string ModelName {
			get {
				return this.ModelNameField;
			}
			set {
				this.ModelNameField = value;
			}
		}
		[XmlElementAttribute("part-number")]
		public string PartNumber {
			get {
				return this.PartNumberField;
			}
			set {
				this.PartNumberField = value;
			}
		}
		[XmlElementAttribute("percent-online")]
		public int? PercentOnline {
			get {
				return this.PercentOnlineField;
			}
			set {
				this.PercentOnlineField = value;
			}
		}
		[XmlElementAttribute("serial-number")]
		public string SerialNumber {
			get {
				return this.SerialNumberField;
			}
			set {
				this.SerialNumberField = value;
			}
		}
		[XmlElementAttribute("service-time")]
		public int? ServiceTime {
			get {
				return this.ServiceTimeField;
			}
			set {
				this.ServiceTimeField = value;
			}
		}
		[XmlElementAttribute("slot-number")]
		public int? SlotNumber {
			get {
				return this.SlotNumberField;
			}
			set {
				this.SlotNumberField = value;
			}
		}
		[XmlElementAttribute("status")]
		public string Status {
			get {
				return this.StatusField;
			}
			set {
				this.StatusField = value;
			}
		}
		[XmlElementAttribute("threshold-profile")]
		public string ThresholdProfile {
			get {
				return this.ThresholdProfileField;
			}
			set {
				this.ThresholdProfileField = value;
			}
		}
	}
}

namespace GaldaLor.Filer.File {
	[XmlRootAttribute("file-write-file")]
	public partial class FileWriteFile : NaApi<FileWriteFileResult> {
		/// <summary>
		/// Data is written as the text of one element. XmlSerializer escapes markup characters such
		/// as &lt; and &amp; on the way out. Nothing here encodes, checks or limits the content.
		/// </summary>
		private string DataField;
		/// <summary>
		/// Offset is decimal? with no Specified flag, so, unlike Overwrite, a null offset is not
		/// skipped. XmlSerializer writes it as an offset element marked xsi:nil.
		/// </summary>
		private decimal? OffsetField;
		private bool? OverwriteField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OverwriteSpecified;
		private string PathField;
		[XmlElementAttribute("data")]
		public string Data {
			get {
				return this.DataField;
			}
			set {
				this.DataField = value;
			}
		}
		[XmlElementAttribute("offset")]
		public decimal? Offset {
			get {
				return this.OffsetField;
			}
			set {
				this.OffsetField = value;
			}
		}
		[XmlElementAttribute("overwrite")]
		public bool? Overwrite {
			get {
				return this.OverwriteField;
			}
			set {
				this.OverwriteField = value;
				// Overwrite, by contrast, is left out entirely until it is assigned, because this
				// setter is the only place that raises OverwriteSpecified.
				this.OverwriteSpecified = true;
			}
		}
		[XmlElementAttribute("path")]
		public string Path {
			get {
				return this.PathField;
			}
			set {
				this.PathField = value;
			}
		}
	}

	[XmlRootAttribute("results")]
	public partial class FileWriteFileResult : ApiResult {
		/// <summary>
		/// Length is parsed as a 32-bit integer and stays null when the reply has no length
		/// element.
		/// </summary>
		private int? LengthField;
		[XmlElementAttribute("length")]
		public int? Length {
			get {
				return this.LengthField;
			}
			set {
				this.LengthField = value;
			}
		}
	}
}

namespace GaldaLor.Filer.Fc {
	[XmlRootAttribute("fc-config-adapter-disable")]
	public partial class FcConfigAdapterDisable : NaApi<FcConfigAdapterDisableResult> {
		/// <summary>
		/// The single parameter, adapter-name, is omitted when null.
		/// </summary>
		private string AdapterNameField;
		[XmlElementAttribute("adapter-name")]
		public string AdapterName {
			get {
				return this.AdapterNameField;
			}
			set {
				this.AdapterNameField = value;
			}
		}
	}

	/// <summary>
	/// The result type declares no members of its own.
	/// </summary>
	[XmlRootAttribute("results")]
	public class FcConfigAdapterDisableResult : ApiResult {
	}
}

namespace GaldaLor.Filer.Fcp {
	[XmlRootAttribute("fcp-ping-info")]
	public partial class FcpPingInfo : NaApi<FcpPingInfoResult> {
		/// <summary>
		/// FcpAdapter, Payload and PortIdOrWwpn are strings that are dropped when null. Only
		/// PingCount uses a Specified flag to decide whether its element is sent.
		/// </summary>
		private string FcpAdapterField;
		private string PayloadField;
		private int? PingCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PingCountSpecified;
		private string PortIdOrWwpnField;
		[XmlElementAttribute("fcp-adapter")]
		public string FcpAdapter {
			get {
				return this.FcpAdapterField;
			}
			set {
				this.FcpAdapterField = value;
			}
		}
		[XmlElementAttribute("payload")]
		public string Payload {
			get {
				return this.PayloadField;
			}
			set {
				this.PayloadField = value;
			}
		}
		[XmlElementAttribute("ping-count")]
		public int? PingCount {
			get {
				return this.PingCountField;
			}
			set {
				this.PingCountField = value;
				// Assigning PingCount, even to null, marks ping-count for output. Resetting
				// PingCountSpecified to false removes it again.
				this.PingCountSpecified = true;
			}
		}
		[XmlElementAttribute("port-id-or-wwpn")]
		public string PortIdOrWwpn {
			get {
				return this.PortIdOrWwpnField;
			}
			set {
				this.PortIdOrWwpnField = value;
			}
		}
	}

	[XmlRootAttribute("results")]
	public partial class FcpPingInfoResult : ApiResult {
		/// <summary>
		/// On a reply, XmlSerializer sets each XxxSpecified to true when the matching element is
		/// present. An element marked xsi:nil therefore leaves the value null but the flag true,
		/// while an absent element leaves both null and false. This lets a caller tell the two
		/// cases apart.
		/// </summary>
		private int? FramesReceivedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FramesReceivedSpecified;
		private int? FramesTransmittedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FramesTransmittedSpecified;
		private int? RoundTripMaximumTimeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RoundTripMaximumTimeSpecified;
		private int? RoundTripMeanTimeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RoundTripMeanTimeSpecified;
		private int? RoundTripMinimumTimeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RoundTripMinimumTimeSpecified;
		[XmlElementAttribute("frames-received")]
		public int? FramesReceived {
			get {
				return this.FramesReceivedField;
			}
			set {
				this.FramesReceivedField = value;
				this.FramesReceivedSpecified = true;
			}
		}
		[XmlElementAttribute("frames-transmitted")]
		public int? FramesTransmitted {
			get {
				return this.FramesTransmittedField;
			}
			set {
				this.FramesTransmittedField = value;
				this.FramesTransmittedSpecified = true;
			}
		}
		/// <summary>
		/// The three round-trip figures are read independently from their own elements. The mean is
		/// not recomputed from the minimum and maximum here, and no ordering between them is
		/// checked.
		/// </summary>
		[XmlElementAttribute("round-trip-maximum-time")]
		public int? RoundTripMaximumTime {
			get {
				return this.RoundTripMaximumTimeField;
			}
			set {
				this.RoundTripMaximumTimeField = value;
				this.RoundTripMaximumTimeSpecified = true;
			}
		}
		[XmlElementAttribute("round-trip-mean-time")]
		public int? RoundTripMeanTime {
			get {
				return this.RoundTripMeanTimeField;
			}
			set {
				this.RoundTripMeanTimeField = value;
				this.RoundTripMeanTimeSpecified = true;
			}
		}
		[XmlElementAttribute("round-trip-minimum-time")]
		public int? RoundTripMinimumTime {
			get {
				return this.RoundTripMinimumTimeField;
			}
			set {
				this.RoundTripMinimumTimeField = value;
				this.RoundTripMinimumTimeSpecified = true;
			}
		}
	}

	[XmlRootAttribute("fcp-adapter-topology-attached-port-info")]
	public partial class FcpAdapterTopologyAttachedPortInfo : NaSerializable {
		/// <summary>
		/// This nested record has no Specified flags. IsVisible, PortId and PortName are each null
		/// when their element is absent.
		/// </summary>
		private bool? IsVisibleField;
		/// <summary>
		/// PortId is parsed with XmlSerializer's integer rules. The port-id text must be decimal
		/// digits within the Int32 range, and any other form makes deserialization of the enclosing
		/// reply fail.
		/// </summary>
		private int? PortIdField;
		private string PortNameField;
		[XmlElementAttribute("is-visible")]
		public bool? IsVisible {
			get {
				return this.IsVisibleField;
			}
			set {
				this.IsVisibleField = value;
			}
		}
		[XmlElementAttribute("port-id")]
		public int? PortId {
			get {
				return this.PortIdField;
			}
			set {
				this.PortIdField = value;
			}
		}
		[XmlElementAttribute("port-name")]
		public string PortName {
			get {
				return this.PortNameField;
			}
			set {
				this.PortNameField = value;
			}
		}
	}

	[XmlRootAttribute("fcp-adapter-set-partner")]
	public partial class FcpAdapterSetPartner : NaApi<FcpAdapterSetPartnerResult> {
		/// <summary>
		/// Both adapter names are plain strings, and a null one is omitted from the request.
		/// </summary>
		private string FcpAdapterField;
		private string PartnerAdapterField;
		[XmlElementAttribute("fcp-adapter")]
		public string FcpAdapter {
			get {
				return this.FcpAdapterField;
			}
			set {
				this.FcpAdapterField = value;
			}
		}
		[XmlElementAttribute("partner-adapter")]
		public string PartnerAdapter {
			get {
				return this.PartnerAdapterField;
			}
			set {
				this.PartnerAdapterField = value;
			}
		}
	}

	/// <summary>
	/// The result type declares no members of its own.
	/// </summary>
	[XmlRootAttribute("results")]
	public class FcpAdapterSetPartnerResult : ApiResult {
	}

	[XmlRootAttribute("fcp-adapter-initiators-list-info")]
	public partial class FcpAdapterInitiatorsListInfo : NaApi<FcpAdapterInitiatorsListInfoResult> {
		/// <summary>
		/// The only parameter, fcp-adapter, is omitted when null.
		/// </summary>
		private string FcpAdapterField;
		[XmlElementAttribute("fcp-adapter")]
		public string FcpAdapter {
			get {
				return this.FcpAdapterField;
			}
			set {
				this.FcpAdapterField = value;
			}
		}
	}

	[XmlRootAttribute("results")]
	public partial class FcpAdapterInitiatorsListInfoResult : ApiResult {
		/// <summary>
		/// The array maps to an fcp-adapters wrapper whose items are fcp-adapter-initiators-info
		/// elements, kept in reply order. When the wrapper is absent the array stays null; when it
		/// is present but empty, the array has length zero. Callers must therefore check for null
		/// before iterating.
		/// </summary>
		private FcpAdapterInitiatorsInfo[] FcpAdaptersField;
		[XmlArrayAttribute("fcp-adapters")]
		[XmlArrayItemAttribute("fcp-adapter-initiators-info")]
		public FcpAdapterInitiatorsInfo[] FcpAdapters {
			get {
				return this.FcpAdaptersField;
			}
			set {
				this.FcpAdaptersField = value;
			}
		}
	}
}

namespace GaldaLor.Filer.Diagnosis {
	[XmlRootAttribute("diagnosis-policy-definition-get")]
	public partial class DiagnosisPolicyDefinitionGet : NaApi<DiagnosisPolicyDefinitionGetResult> {
		/// <summary>
		/// DesiredAttributes has the same record type as the reply's Attributes. Like the three
		/// strings below, it is omitted from the request when null.
		/// </summary>
		private DiagnosisPolicyDefinitionInfo DesiredAttributesField;
		private string MonitorField;
		private string NodeField;
		private string PolicyIdField;
		[XmlElementAttribute("desired-attributes")]
		public DiagnosisPolicyDefinitionInfo DesiredAttributes {
			get {
				return this.DesiredAttributesField;
			}
			set {
				this.DesiredAttributesField = value;
			}
		}
		[XmlElementAttribute("monitor")]
		public string Monitor {
			get {
				return this.MonitorField;
			}
			set {
				this.MonitorField = value;
			}
		}
		[XmlElementAttribute("node")]
		public string Node {
			get {
				return this.NodeField;
			}
			set {
				this.NodeField = value;
			}
		}
		[XmlElementAttribute("policy-id")]
		public string PolicyId {
			get {
				return this.PolicyIdField;
			}
			set {
				this.PolicyIdField = value;
			}
		}
	}

	[XmlRootAttribute("results")]
	public partial class DiagnosisPolicyDefinitionGetResult : ApiResult {
		/// <summary>
		/// Attributes is null when the reply has no attributes element.
		/// </summary>
		private DiagnosisPolicyDefinitionInfo AttributesField;
		[XmlElementAttribute("attributes")]
		public DiagnosisPolicyDefinitionInfo Attributes {
			get {
				return this.AttributesField;
			}
			set {
				this.AttributesField = value;
			}
		}
	}
}

namespace GaldaLor.Filer.Cifs {
	[XmlRootAttribute("cifs-stop")]
	public partial class CifsStop : NaApi<CifsStopResult> {
		/// <summary>
		/// The single parameter, workstation, is omitted when null.
		/// </summary>
		private string WorkstationField;
		[XmlElementAttribute("workstation")]
		public string Workstation {
			get {
				return this.WorkstationField;
			}
			set {
				this.WorkstationField = value;
			}
		}
	}

	/// <summary>
	/// The result type declares no members of its own.
	/// </summary>
	[XmlRootAttribute("results")]
	public class CifsStopResult : ApiResult {
	}

	[XmlRootAttribute("cifs-share-acl-list-iter-end")]
	public partial class CifsShareAclListIterEnd : NaApi<CifsShareAclListIterEndResult> {
		/// <summary>
		/// Tag is the call's only parameter and is omitted when null.
		/// </summary>
		private string TagField;
		[XmlElementAttribute("tag")]
		public string Tag {
			get {
				return this.TagField;
			}
			set {
				this.TagField = value;
			}
		}
	}

	/// <summary>
	/// The result type declares no members of its own.
	/// </summary>
	[XmlRootAttribute("results")]
	public class CifsShareAclListIterEndResult : ApiResult {
	}

	[XmlRootAttribute("cifs-homedir-paths-set")]
	public partial class CifsHomedirPathsSet : NaApi<CifsHomedirPathsSetResult> {
		/// <summary>
		/// Force uses the same Specified pairing as the other force members. For HomedirPaths, a
		/// null array omits the homedir-paths wrapper, while an empty array still sends an empty
		/// wrapper. Each string becomes one homedir-path-info element in array order, so { "/a",
		/// "/b" } yields two items, /a then /b.
		/// </summary>
		private bool? ForceField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
		private string[] HomedirPathsField;
		[XmlElementAttribute("force")]
		public bool? Force {
			get {
				return this.ForceField;
			}
			set {
				this.ForceField = value;
				this.ForceSpecified = true;
			}
		}
		[XmlArrayAttribute("homedir-paths")]
		[XmlArrayItemAttribute("homedir-path-info")]
		public string[] HomedirPaths {
			get {
				return this.HomedirPathsField;
			}
			set {
				this.HomedirPathsField = value;
			}
		}
	}

	[XmlRootAttribute("results")]
	public partial class CifsHomedirPathsSetResult : ApiResult {
		/// <summary>
		/// PathError is null when the reply has no path-error wrapper. Otherwise it holds one
		/// PathErrorInfo per path-error-info element, in reply order.
		/// </summary>
		private PathErrorInfo[] PathErrorField;
		[XmlArrayAttribute("path-error")]
		[XmlArrayItemAttribute("path-error-info")]
		public PathErrorInfo[] PathError {
			get {
				return this.PathErrorField;
			}
			set {
				this.PathErrorField = value;
			}
		}
	}
}

namespace GaldaLor.Filer.Cf {
	/// <summary>
	/// The call declares no parameters of its own.
	/// </summary>
	[XmlRootAttribute("cf-service-enable")]
	public class CfServiceEnable : NaApi<CfServiceEnableResult> {
	}

	/// <summary>
	/// The result type declares no members of its own.
	/// </summary>
	[XmlRootAttribute("results")]
	public class CfServiceEnableResult : ApiResult {
	}

	[XmlRootAttribute("cf-giveback")]
	public partial class CfGiveback : NaApi<CfGivebackResult> {
		/// <summary>
		/// The force element is sent only once Force has been assigned or ForceSpecified has been
		/// set to true.
		/// </summary>
		private bool? ForceField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
		[XmlElementAttribute("force")]
		public bool? Force {
			get {
				return this.ForceField;
			}
			set {
				this.ForceField = value;
				this.ForceSpecified = true;
			}
		}
	}

	/// <summary>
	/// The result type declares no members of its own.
	/// </summary>
	[XmlRootAttribute("results")]
	public class CfGivebackResult : ApiResult {
	}
}

namespace GaldaLor.Filer.Aggr {
	[XmlRootAttribute("snapshot-space-info")]
	public partial class SnapshotSpaceInfo : NaSerializable {
		/// <summary>
		/// Only the three size members carry Specified flags. On the read path every absent element
		/// simply stays null. If this record is serialized, the other nullable members go out as
		/// xsi:nil elements when null, instead of being skipped.
		/// </summary>
		private long? SnapshotFilesTotalField;
		private long? SnapshotFilesUsedField;
		private long? SnapshotMaxfilesAvailableField;
		private long? SnapshotMaxfilesPossibleField;
		private long? SnapshotMaxfilesUsedField;
		/// <summary>
		/// The percentages are stored as reported ints. Nothing here derives them from the used,
		/// total or available sizes or checks that they lie within 0 through 100.
		/// </summary>
		private int? SnapshotPercentInodeUsedCapacityField;
		private int? SnapshotPercentUsedCapacityField;
		private int? SnapshotSisPercentSavedField;
		/// <summary>
		/// The saved and shared space counts are 64-bit, while SnapshotSisPercentSaved beside them
		/// is a 32-bit int.
		/// </summary>
		private long? SnapshotSisSavedSpaceField;
		private long? SnapshotSisSharedSpaceField;
		private long? SnapshotSizeAvailableField;
		/// <summary>
		/// Each size flag becomes true when its element is read from a reply or its property is
		/// assigned. A caller clearing it drops that element from serialized output.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotSizeAvailableSpecified;
		private long? SnapshotSizeTotalField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotSizeTotalSpecified;
		private long? SnapshotSizeUsedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotSizeUsedSpecified;
		[XmlElementAttribute("snapshot-files-total")]
		public long? SnapshotFilesTotal {
			get {
				return this.SnapshotFilesTotalField;
			}
			set {
				this.SnapshotFilesTotalField = value;
			}
		}
		[XmlElementAttribute("snapshot-files-used")]
		public long? SnapshotFilesUsed {
			get {
				return this.SnapshotFilesUsedField;
			}
			set {
				this.SnapshotFilesUsedField = value;
			}
		}
		[XmlElementAttribute("snapshot-maxfiles-available")]
		public long? SnapshotMaxfilesAvailable {
			get {
				return this.SnapshotMaxfilesAvailableField;
			}
			set {
				this.SnapshotMaxfilesAvailableField = value;
			}
		}
		[XmlElementAttribute("snapshot-maxfiles-possible")]
		public long? SnapshotMaxfilesPossible {
			get {
				return this.SnapshotMaxfilesPossibleField;
			}
			set {
				this.SnapshotMaxfilesPossibleField = value;
			}
		}
		[XmlElementAttribute("snapshot-maxfiles-used")]
		public long? SnapshotMaxfilesUsed {
			get {
				return this.SnapshotMaxfilesUsedField;
			}
			set {
				this.SnapshotMaxfilesUsedField = value;
			}
		}
		[XmlElementAttribute("snapshot-percent-inode-used-capacity")]
		public int? SnapshotPercentInodeUsedCapacity {
			get {
				return this.SnapshotPercentInodeUsedCapacityField;
			}
			set {
				this.SnapshotPercentInodeUsedCapacityField = value;
			}
		}
		[XmlElementAttribute("snapshot-percent-used-capacity")]
		public int? SnapshotPercentUsedCapacity {
			get {
				return this.SnapshotPercentUsedCapacityField;
			}
			set {
				this.SnapshotPercentUsedCapacityField = value;
			}
		}
		[XmlElementAttribute("snapshot-sis-percent-saved")]
		public int? SnapshotSisPercentSaved {
			get {
				return this.SnapshotSisPercentSavedField;
			}
			set {
				this.SnapshotSisPercentSavedField = value;
			}
		}
		[XmlElementAttribute("snapshot-sis-saved-space")]
		public long? SnapshotSisSavedSpace {
			get {
				return this.SnapshotSisSavedSpaceField;
			}
			set {
				this.SnapshotSisSavedSpaceField = value;
			}
		}
		[XmlElementAttribute("snapshot-sis-shared-space")]
		public long? SnapshotSisSharedSpace {
			get {
				return this.SnapshotSisSharedSpaceField;
			}
			set {
				this.SnapshotSisSharedSpaceField = value;
			}
		}
		[XmlElementAttribute("snapshot-size-available")]
		public long? SnapshotSizeAvailable {
			get {
				return this.SnapshotSizeAvailableField;
			}
			set {
				this.SnapshotSizeAvailableField = value;
				this.SnapshotSizeAvailableSpecified = true;
			}
		}
		[XmlElementAttribute("snapshot-size-total")]
		public long? SnapshotSizeTotal {
			get {
				return this.SnapshotSizeTotalField;
			}
			set {
				this.SnapshotSizeTotalField = value;
				this.SnapshotSizeTotalSpecified = true;
			}
		}
		[XmlElementAttribute("snapshot-size-used")]
		public long? SnapshotSizeUsed {
			get {
				return this.SnapshotSizeUsedField;
			}
			set {
				this.SnapshotSizeUsedField = value;
				this.SnapshotSizeUsedSpecified = true;
			}
		}
	}

	[XmlRootAttribute("aggr-scrub-resume")]
	public partial class AggrScrubResume : NaApi<AggrScrubResumeResult> {
		/// <summary>
		/// The single parameter, aggregate, is omitted when null.
		/// </summary>
		private string AggregateField;
		[XmlElementAttribute("aggregate")]
		public string Aggregate {
			get {
				return this.AggregateField;
			}
			set {
				this.AggregateField = value;
			}
		}
	}

	/// <summary>
	/// The result type declares no members of its own.
	/// </summary>
	[XmlRootAttribute("results")]
	public class AggrScrubResumeResult : ApiResult {
	}
}

namespace GaldaLor.Filer.Vserver.Vserver {
	/// <summary>
	/// The call declares no parameters of its own.
	/// </summary>
	[XmlRootAttribute("vserver-san-purge")]
	public class VserverSanPurge : NaApi<VserverSanPurgeResult> {
	}

	/// <summary>
	/// The result type declares no members of its own.
	/// </summary>
	[XmlRootAttribute("results")]
	public class VserverSanPurgeResult : ApiResult {
	}
}

namespace GaldaLor.Filer.Vserver.Vscan {
	[XmlRootAttribute("vscan-on-access-policy-get-iter")]
	public partial class VscanOnAccessPolicyGetIter : NaApi<VscanOnAccessPolicyGetIterResult> {
		/// <summary>
		/// DesiredAttributes and Query have the same record type as the reply's list items. Either
		/// one is omitted when null, as is Tag.
		/// </summary>
		private VscanOnAccessPolicyInfo DesiredAttributesField;
		private long? MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private VscanOnAccessPolicyInfo QueryField;
		private string TagField;
		[XmlElementAttribute("desired-attributes")]
		public VscanOnAccessPolicyInfo DesiredAttributes {
			get {
				return this.DesiredAttributesField;
			}
			set {
				this.DesiredAttributesField = value;
			}
		}
		[XmlElementAttribute("max-records")]
		public long? MaxRecords {
			get {
				return this.MaxRecordsField;
			}
			set {
				this.MaxRecordsField = value;
				// Setting MaxRecords raises its flag, so max-records is sent only after
				// assignment. The value is 64-bit and nothing here checks that it is positive.
				this.MaxRecordsSpecified = true;
			}
		}
		[XmlElementAttribute("query")]
		public VscanOnAccessPolicyInfo Query {
			get {
				return this.QueryField;
			}
			set {
				this.QueryField = value;
			}
		}
		[XmlElementAttribute("tag")]
		public string Tag {
			get {
				return this.TagField;
			}
			set {
				this.TagField = value;
			}
		}
	}

	[XmlRootAttribute("results")]
	public partial class VscanOnAccessPolicyGetIterResult : ApiResult {
		/// <summary>
		/// AttributesList is null when the reply has no attributes-list wrapper. Otherwise it holds
		/// one item per vscan-on-access-policy-info element.
		/// </summary>
		private VscanOnAccessPolicyInfo[] AttributesListField;
		/// <summary>
		/// NextTag is read as text and is null when the reply has no next-tag element. It has the
		/// same string type as the request's Tag member.
		/// </summary>
		private string NextTagField;
		/// <summary>
		/// NumRecords is read from its own num-records element. It is not computed from
		/// AttributesList.Length, so the two are separate values.
		/// </summary>
		private long? NumRecordsField;
		[XmlArrayAttribute("attributes-list")]
		[XmlArrayItemAttribute("vscan-on-access-policy-info")]
		public VscanOnAccessPolicyInfo[] AttributesList {
			get {
				return this.AttributesListField;
			}
			set {
				this.AttributesListField = value;
			}
		}
		[XmlElementAttribute("next-tag")]
		public string NextTag {
			get {
				return this.NextTagField;
			}
			set {
				this.NextTagField = value;
			}
		}
		[XmlElementAttribute("num-records")]
		public long? NumRecords {
			get {
				return this.NumRecordsField;
			}
			set {
				this.NumRecordsField = value;
			}
		}
	}
}
