/*
 * Defines QoS shapes: a per-item record with an error code, a message and a workload key, a
 * request that modifies a read-ahead setting, and a get request for control settings with its
 * result. The read-ahead request is a long list of optional tuning values, each a nullable int or
 * bool with a Specified flag, plus one setting-name string. The caller's setter calls decide which
 * tuning values go out. The read-ahead result declares no members of its own, while the control
 * get returns a single QosSettingsControlInfo under attributes.
 */
using System.Xml.Serialization;
using GaldaLor;
using System.Xml;
namespace GaldaLor.Filer.Cluster.Qos {
    //===========================================================================
    // Custom data types defined for this wsdl
    /// <summary>
    /// &lt;qos-workload-modify-iter-info&gt;
    /// </summary>
    [XmlRootAttribute("qos-workload-modify-iter-info")]
    public partial class QosWorkloadModifyIterInfo :
        GaldaLor.NaSerializable {
        /// <summary>
        /// This record has the same layout as JobPrivateStopIterInfo: a flagged error code, a
        /// string message, and a key, here typed as QosWorkloadInfo.
        /// </summary>
        private long? ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
        private string ErrorMessageField;
        /// <summary>
        /// The workload key is omitted when null and stays null when the reply carries no
        /// qos-workload-key element.
        /// </summary>
        private QosWorkloadInfo QosWorkloadKeyField;
  
        /// <summary>
        /// &lt;error-code&gt;
        /// </summary>
        [XmlElement("error-code")]
        public long? ErrorCode {
            get { return this.ErrorCodeField; }
            // A reply containing error-code raises ErrorCodeSpecified through this setter, so the
            // flag shows whether a code was present.
            set { this.ErrorCodeField = value; this.ErrorCodeSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;error-message&gt;
        /// </summary>
        [XmlElement("error-message")]
        public string ErrorMessage {
            get { return this.ErrorMessageField; }
            set { this.ErrorMessageField = value; }
        }
  
        /// <summary>
        /// &lt;qos-workload-key&gt;
        /// </summary>
        [XmlElement("qos-workload-key")]
        public QosWorkloadInfo QosWorkloadKey {
            get { return this.QosWorkloadKeyField; }
            set { this.QosWorkloadKeyField = value; }
        }
    }
  
    //===========================================================================
    // Custom APIs defined for this wsdl
    /// <summary>
    /// &lt;qos-settings-read-ahead-modify&gt;
    /// </summary>
    [XmlRootAttribute("qos-settings-read-ahead-modify")]
    public partial class QosSettingsReadAheadModify :
        NaApi<QosSettingsReadAheadModifyResult> {
        /// <summary>
        /// Every member of this request except ReadAheadSettingName is a nullable int or bool with
        /// a Specified flag. A fresh instance with only ReadAheadSettingName assigned writes just
        /// &lt;read-ahead-setting-name&gt;, leaving every tuning value out of the request.
        /// </summary>
        private int? AlignBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AlignBlocksSpecified;
        /// <summary>
        /// Default, ForceDump, ForceFull, ForceNone and the four Use members are bool? values.
        /// Setting one of them to false still writes it, because the flag, not the value, decides
        /// whether the element is output.
        /// </summary>
        private bool? DefaultField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DefaultSpecified;
        private int? DiskResponseFactorField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskResponseFactorSpecified;
        private int? DiskResponseWeightField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskResponseWeightSpecified;
        private int? EarlyCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EarlyCountSpecified;
        /// <summary>
        /// ForceDump, ForceFull and ForceNone are separate flagged booleans. This class sends
        /// whichever of them were assigned and does not relate them to one another.
        /// </summary>
        private bool? ForceDumpField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceDumpSpecified;
        private bool? ForceFullField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceFullSpecified;
        private bool? ForceNoneField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceNoneSpecified;
        private int? InterarrivalWeightField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InterarrivalWeightSpecified;
        private int? JitterField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JitterSpecified;
        /// <summary>
        /// Paired bounds such as MinBlocks and MaxBlocks, MinRange and MaxRange, MinRetireTime and
        /// MaxRetireTime, and MinDiskResponseTime and MaxDiskResponseTime are stored independently.
        /// Nothing here checks that a min value is below its max.
        /// </summary>
        private int? MaxBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxBlocksSpecified;
        private int? MaxDeadlineField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxDeadlineSpecified;
        private int? MaxDiskResponseTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxDiskResponseTimeSpecified;
        private int? MaxGapField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxGapSpecified;
        private int? MaxRangeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRangeSpecified;
        private int? MaxRetireTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRetireTimeSpecified;
        private int? MetadataBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MetadataBlocksSpecified;
        private int? MinBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinBlocksSpecified;
        private int? MinDiskResponseTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinDiskResponseTimeSpecified;
        private int? MinFileHistogramField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinFileHistogramSpecified;
        private int? MinRangeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinRangeSpecified;
        private int? MinRetireTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinRetireTimeSpecified;
        private int? OvershootField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OvershootSpecified;
        /// <summary>
        /// ReadAheadSettingName is the only unflagged member of the request. As a string, it is
        /// left out when null.
        /// </summary>
        private string ReadAheadSettingNameField;
        private int? SmallfileBlocksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SmallfileBlocksSpecified;
        private bool? UseAsyncField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseAsyncSpecified;
        private bool? UseFeedbackField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseFeedbackSpecified;
        private bool? UseHistogramField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseHistogramSpecified;
        private bool? UseTimingField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseTimingSpecified;
  
        /// <summary>
        /// &lt;align-blocks&gt;
        /// </summary>
        [XmlElement("align-blocks")]
        public int? AlignBlocks {
            get { return this.AlignBlocksField; }
            // For example, AlignBlocks = 8 sets AlignBlocksSpecified and produces
            // <align-blocks>8</align-blocks>. Because the type is int?, a value above
            // Int32.MaxValue cannot be assigned here at all.
            set { this.AlignBlocksField = value; this.AlignBlocksSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;default&gt;
        /// </summary>
        [XmlElement("default")]
        public bool? Default {
            get { return this.DefaultField; }
            // The element name is default. Assigning Default = true alone sends that one boolean
            // and no tuning numbers.
            set { this.DefaultField = value; this.DefaultSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;disk-response-factor&gt;
        /// </summary>
        [XmlElement("disk-response-factor")]
        public int? DiskResponseFactor {
            get { return this.DiskResponseFactorField; }
            set { this.DiskResponseFactorField = value; this.DiskResponseFactorSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;disk-response-weight&gt;
        /// </summary>
        [XmlElement("disk-response-weight")]
        public int? DiskResponseWeight {
            get { return this.DiskResponseWeightField; }
            set { this.DiskResponseWeightField = value; this.DiskResponseWeightSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;early-count&gt;
        /// </summary>
        [XmlElement("early-count")]
        public int? EarlyCount {
            get { return this.EarlyCountField; }
            set { this.EarlyCountField = value; this.EarlyCountSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;force-dump&gt;
        /// </summary>
        [XmlElement("force-dump")]
        public bool? ForceDump {
            get { return this.ForceDumpField; }
            set { this.ForceDumpField = value; this.ForceDumpSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;force-full&gt;
        /// </summary>
        [XmlElement("force-full")]
        public bool? ForceFull {
            get { return this.ForceFullField; }
            set { this.ForceFullField = value; this.ForceFullSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;force-none&gt;
        /// </summary>
        [XmlElement("force-none")]
        public bool? ForceNone {
            get { return this.ForceNoneField; }
            // Every flagged member shares this setter pattern: store the value, then raise the
            // flag, which never drops back to false on its own. Reusing one instance for a second
            // request therefore carries earlier flags forward. To send a smaller set, clear the
            // relevant Specified fields or build a new instance.
            set { this.ForceNoneField = value; this.ForceNoneSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;interarrival-weight&gt;
        /// </summary>
        [XmlElement("interarrival-weight")]
        public int? InterarrivalWeight {
            get { return this.InterarrivalWeightField; }
            set { this.InterarrivalWeightField = value; this.InterarrivalWeightSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;jitter&gt;
        /// </summary>
        [XmlElement("jitter")]
        public int? Jitter {
            get { return this.JitterField; }
            set { this.JitterField = value; this.JitterSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;max-blocks&gt;
        /// </summary>
        [XmlElement("max-blocks")]
        public int? MaxBlocks {
            // Setting MaxBlocks without MinBlocks sends only the upper bound; the lower-bound
            // element stays out of the request.
            get { return this.MaxBlocksField; }
            set { this.MaxBlocksField = value; this.MaxBlocksSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;max-deadline&gt;
        /// </summary>
        [XmlElement("max-deadline")]
        public int? MaxDeadline {
            get { return this.MaxDeadlineField; }
            set { this.MaxDeadlineField = value; this.MaxDeadlineSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;max-disk-response-time&gt;
        /// </summary>
        [XmlElement("max-disk-response-time")]
        public int? MaxDiskResponseTime {
            get { return this.MaxDiskResponseTimeField; }
            set { this.MaxDiskResponseTimeField = value; this.MaxDiskResponseTimeSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;max-gap&gt;
        /// </summary>
        [XmlElement("max-gap")]
        public int? MaxGap {
            get { return this.MaxGapField; }
            set { this.MaxGapField = value; this.MaxGapSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;max-range&gt;
        /// </summary>
        [XmlElement("max-range")]
        public int? MaxRange {
            get { return this.MaxRangeField; }
            set { this.MaxRangeField = value; this.MaxRangeSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;max-retire-time&gt;
        /// </summary>
        [XmlElement("max-retire-time")]
        public int? MaxRetireTime {
            get { return this.MaxRetireTimeField; }
            set { this.MaxRetireTimeField = value; this.MaxRetireTimeSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;metadata-blocks&gt;
        /// </summary>
        [XmlElement("metadata-blocks")]
        public int? MetadataBlocks {
            get { return this.MetadataBlocksField; }
            set { this.MetadataBlocksField = value; this.MetadataBlocksSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;min-blocks&gt;
        /// </summary>
        [XmlElement("min-blocks")]
        public int? MinBlocks {
            get { return this.MinBlocksField; }
            set { this.MinBlocksField = value; this.MinBlocksSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;min-disk-response-time&gt;
        /// </summary>
        [XmlElement("min-disk-response-time")]
        public int? MinDiskResponseTime {
            get { return this.MinDiskResponseTimeField; }
            set { this.MinDiskResponseTimeField = value; this.MinDiskResponseTimeSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;min-file-histogram&gt;
        /// </summary>
        [XmlElement("min-file-histogram")]
        public int? MinFileHistogram {
            get { return this.MinFileHistogramField; }
            set { this.MinFileHistogramField = value; this.MinFileHistogramSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;min-range&gt;
        /// </summary>
        [XmlElement("min-range")]
        public int? MinRange {
            get { return this.MinRangeField; }
            set { this.MinRangeField = value; this.MinRangeSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;min-retire-time&gt;
        /// </summary>
        [XmlElement("min-retire-time")]
        public int? MinRetireTime {
            get { return this.MinRetireTimeField; }
            set { this.MinRetireTimeField = value; this.MinRetireTimeSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;overshoot&gt;
        /// </summary>
        [XmlElement("overshoot")]
        public int? Overshoot {
            get { return this.OvershootField; }
            set { this.OvershootField = value; this.OvershootSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;read-ahead-setting-name&gt;
        /// </summary>
        [XmlElement("read-ahead-setting-name")]
        public string ReadAheadSettingName {
            get { return this.ReadAheadSettingNameField; }
            // The setting name has no flag: a null name writes no element, and any non-null name,
            // including an empty one, is written.
            set { this.ReadAheadSettingNameField = value; }
        }
  
        /// <summary>
        /// &lt;smallfile-blocks&gt;
        /// </summary>
        [XmlElement("smallfile-blocks")]
        public int? SmallfileBlocks {
            get { return this.SmallfileBlocksField; }
            // SmallfileBlocks uses the same int-plus-flag pattern as the other block counts, such
            // as AlignBlocks, MaxBlocks, MinBlocks and MetadataBlocks.
            set { this.SmallfileBlocksField = value; this.SmallfileBlocksSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;use-async&gt;
        /// </summary>
        [XmlElement("use-async")]
        public bool? UseAsync {
            get { return this.UseAsyncField; }
            set { this.UseAsyncField = value; this.UseAsyncSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;use-feedback&gt;
        /// </summary>
        [XmlElement("use-feedback")]
        public bool? UseFeedback {
            get { return this.UseFeedbackField; }
            set { this.UseFeedbackField = value; this.UseFeedbackSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;use-histogram&gt;
        /// </summary>
        [XmlElement("use-histogram")]
        public bool? UseHistogram {
            get { return this.UseHistogramField; }
            set { this.UseHistogramField = value; this.UseHistogramSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;use-timing&gt;
        /// </summary>
        [XmlElement("use-timing")]
        public bool? UseTiming {
            get { return this.UseTimingField; }
            // UseTiming is the last of the four Use flags. Each of them is sent only after its own
            // setter runs, independently of the other three.
            set { this.UseTimingField = value; this.UseTimingSpecified = true; } 
        }
    }
  
    /// <summary>
    /// Result for &lt;qos-settings-read-ahead-modify&gt;
    /// </summary>
    [XmlRootAttribute("results")]
    public class QosSettingsReadAheadModifyResult :
        ApiResult {
    }
  
    /// <summary>
    /// &lt;qos-settings-control-get&gt;
    /// </summary>
    [XmlRootAttribute("qos-settings-control-get")]
    public partial class QosSettingsControlGet :
        NaApi<QosSettingsControlGetResult> {
        /// <summary>
        /// The desired-attributes value is the request's only member. Its type matches the result's
        /// Attributes member, and it is omitted when null.
        /// </summary>
        private QosSettingsControlInfo DesiredAttributesField;
  
        /// <summary>
        /// &lt;desired-attributes&gt;
        /// </summary>
        [XmlElement("desired-attributes")]
        public QosSettingsControlInfo DesiredAttributes {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }
    }
  
    /// <summary>
    /// Result for &lt;qos-settings-control-get&gt;
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class QosSettingsControlGetResult :
        ApiResult {
        /// <summary>
        /// The control get returns a single QosSettingsControlInfo, not an array, so this result
        /// has no tag or record-count members. The property stays null when the reply lacks
        /// attributes.
        /// </summary>
        private QosSettingsControlInfo AttributesField;
  
        /// <summary>
        /// &lt;attributes&gt;
        /// </summary>
        [XmlElement("attributes")]
        public QosSettingsControlInfo Attributes {
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
        }
    }
}
