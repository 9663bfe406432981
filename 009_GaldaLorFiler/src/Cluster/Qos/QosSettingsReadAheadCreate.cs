using System;
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Qos
{
/// <summary>
///    Creates or modifies a QoS Read-Ahead settings object.
///    Any setting not specified by the client will be assigned its default value. Like other optional settings,
///    a value of 0 is used to indicate the default setting should be used. The part of the client program that
///    executes "qos settings bsp-create" uses a similar approach with the graphical user interface (GUI).
///    <p/>
///    When a QoS Read-Ahead setting is modified, if the QoS Read-Ahead setting is used by a SpecFile that is
///    activated, the SpecFile will be reloaded with the updated QoS Read-Ahead setting. In this case, if the modified
///    SpecFile fails to load, the QoS Read-Ahead setting modification will not be applied, and any specified actions
///    will not be taken. (If a SpecFile is modified and loading fails, its old version will still be active even after
///    the failure.)
///           <p>
///Attributes available only for Cluster Mode</p>
/// </summary>
[XmlRoot("qos-settings-read-ahead-create")]
public class QosSettingsReadAheadCreate : NaApi<QosSettingsReadAheadCreateResult> {

/// <summary>
/// Client-specified custom setting fields can contain {null, 0}. During automatic adjustment, these "placeholder
/// default" values are replaced with the appropriate model-based setting value for a field. However, the 0
/// value can be used as a setting value for min-gap (RA-MIN-ZERO in the original mig read-ahead code). While
/// this value might only be used for read-ahead test purposes, it is a valid value. However, it is a default
/// value as well. This flag, when set to true, indicates that readahead-plugin should use the max
/// value() instead of the default value for <max-gap>, which would be average media latency.
/// This flag only applies to max-gap.
/// Optional Boolean map  (default = false)
///  </summary>
[XmlElement("align-blocks")]
public int? AlignBlocks {
    // This affects only max-gap: when set, max-gap uses the maximum value instead of the
    // media-latency default. Null and 0 are both placeholder defaults for custom fields.
    get {
        return this.AlignBlocksField;
    }
    set {
        this.AlignBlocksField = value;
        // The flag is set on every assignment, null included, and nothing here resets it.
        this.AlignBlocksSpecified = true;
    }
  }
      bool AlignBlocksSpecified;
int? AlignBlocksField;

/// <summary>
///    Use this setting if <read-ahead-class> is not specified. If "default" is true, the client will not need to specify any
///    of the settings. Instead, readahead-plugin will create a setting based on media type. If "default" is true, it
///    overrides <read-ahead-setting-name>.*
///    Optional Boolean flag (default = false, i.e. disk_response-factor weight will not default based on media type default values)
///  </summary>
[XmlElement("default")]
public bool? Default {
    // When true, settings are derived from the media type and read-ahead-setting-name is
    // overridden. It is meant for requests without read-ahead-class.
    get {
        return this.DefaultField;
    }
    set {
        this.DefaultField = value;
        this.DefaultSpecified = true;
    }
  }
      bool DefaultSpecified;
bool? DefaultField;

/// <summary>
///    This factor is used by media latency computation (read-ahead utility). When media latency is computed in
///    read-ahead utility, this dr-factor value will normally be applied (multiplied with media latency that is
///    computed). The exception is when run-time monitored front-side read-ahead I/O latency exceeds a threshold,
///    the backoff can be triggered to increase the read-ahead dr-factor in the read-ahead utility, in which case
///    the read-ahead utility would apply a larger value (multiplied with media latency that is computed).*
///    Optional Map integer  (default = 1, i.e. the same as no dr-factor multiplication)
///  </summary>
[XmlElement("disk-response-factor")]
public int? DiskResponseFactor {
    // This multiplies the computed media latency, and the default 1 leaves latency unchanged. For
    // example, 4 ms with factor 3 is treated as 12 ms, and backoff may raise the factor at run
    // time.
    get {
        return this.DiskResponseFactorField;
    }
    set {
        this.DiskResponseFactorField = value;
        this.DiskResponseFactorSpecified = true;
    }
  }
      bool DiskResponseFactorSpecified;
int? DiskResponseFactorField;

/// <summary>
///    Weight of disk reponse time in the dynamic miss removal table. Higher the weight lower is the impact of
///    that field on pre-freed blocks.*
///    Optional Map integer  (default = 0, i.e. the lowest value)
/// </summary>
[XmlElement("disk-response-weight")]
public int? DiskResponseWeight {
    // A higher weight gives less influence on pre-freed blocks, and the default 0 is the lowest
    // weight.
    get {
        return this.DiskResponseWeightField;
    }
    set {
        this.DiskResponseWeightField = value;
        this.DiskResponseWeightSpecified = true;
    }
  }
      bool DiskResponseWeightSpecified;
int? DiskResponseWeightField;

/// <summary>
///    Minimum number of read blocks that need to have completed in the read request to trigger read-ahead. If
///    early-count is y, y-1 blocks need to go through read-logging before readahead-plugin will assist in
///    read-ahead.*
///    Optional Map integer (default = 1, i.e. 0 blocks read-logged)
///  </summary>
[XmlElement("early-count")]
public int? EarlyCount {
    // A value of y triggers read-ahead after y-1 blocks have been read-logged. For example, 4
    // means 3 logged blocks, and the default 1 logs none. Per the class summary, 0 stands for the
    // default, not for zero blocks.
    get {
        return this.EarlyCountField;
    }
    set {
        this.EarlyCountField = value;
        this.EarlyCountSpecified = true;
    }
  }
      bool EarlyCountSpecified;
int? EarlyCountField;

/// <summary>
///    Used to determine which messages are sent to the central/NFS portion of read-ahead. If set, all messages
///    are sent to the central processing (for debug purposes). Optional Boolean flag (defaults = false)
///  </summary>
[XmlElement("force-dump")]
public bool? ForceDump {
    // This is a debug switch that sends every message to central processing.
    get {
        return this.ForceDumpField;
    }
    set {
        this.ForceDumpField = value;
        this.ForceDumpSpecified = true;
    }
  }
      bool ForceDumpSpecified;
bool? ForceDumpField;

/// <summary>
///    Used to determine which messages are sent to the central/NFS portion of read-ahead. If set, all messages
///    are sent to the central processing (for debug purposes). This is a convenient flag for the user (API user,
///    CLI user) to indicate that readahead-plugin should use the full collaboration mode as specified in the readahead-plugin api.
///    Note, if the flag is not set (or false), it should NOT be interpreted that no full collaboration should be used.
///    Rather, flag=false means we should use the default (that is, let readahead-plugin do its job), for the full-collaboration flag,
///    and hence it is highly recommended that user always set this value explicitly.
///    This flag overrides force-none flag. (force-full flag takes precedence). Optional Boolean flag (defaults = false)
///  </summary>
[XmlElement("force-full")]
public bool? ForceFull {
    // This wins over force-none when both are true, and this class does not stop a caller from
    // setting both. False does not turn collaboration off; it lets the plugin choose, so send an
    // explicit value.
    get {
        return this.ForceFullField;
    }
    set {
        this.ForceFullField = value;
        this.ForceFullSpecified = true;
    }
  }
      bool ForceFullSpecified;
bool? ForceFullField;

/// <summary>
///    Used to determine which messages are sent to the central/NFS portion of read-ahead. If set, no messages
///    are sent to the central processing (for debug purposes). This is a convenient flag for the user (API user,
///    CLI user) to indicate that readahead-plugin should use the none collaboration mode as specified in the readahead-plugin api.
///    Note, if the flag is not set (or false), it should NOT be interpreted that no none collaboration should be used.
///    Rather, flag=false means we should use the default (that is, let readahead-plugin do its job), for the none-collaboration flag,
///    and hence it is highly recommended that user always set this value explicitly.
///    This flag is overridden by force-full flag. (force-full flag takes precedence). Optional Boolean flag (defaults = false)
///    
///  </summary>
[XmlElement("force-none")]
public bool? ForceNone {
    // This is ignored whenever force-full is also true.
    get {
        return this.ForceNoneField;
    }
    set {
        this.ForceNoneField = value;
        this.ForceNoneSpecified = true;
    }
  }
      bool ForceNoneSpecified;
bool? ForceNoneField;

/// <summary>
///    Weight of interarrival time in dynamic miss removal table. Higher the weight, lower is the impact of
///    that field on pre-freed block substitution.*
///    Optional Map integer (defaults = 0)
/// </summary>
[XmlElement("interarrival-weight")]
public int? InterarrivalWeight {
    // This has the same sense as disk-response-weight: higher means less impact on pre-freed block
    // substitution.
    get {
        return this.InterarrivalWeightField;
    }
    set {
        this.InterarrivalWeightField = value;
        this.InterarrivalWeightSpecified = true;
    }
  }
      bool InterarrivalWeightSpecified;
int? InterarrivalWeightField;

/// <summary>
///    May be set to a value from 0 to 100. This value is how far read-ahead loads into the buffer cache relative
///    to the uninitiated read-ahead buffer limit (UIMAX). Specifically, the number of buffers for read-ahead is
///    (UIMAX*jitter)/100. Sample jitter values configured in various RA slot models (release_1.0/ra_slot_models/results):
///    SERIAL = 100
///    DEFAULT = 100
///    MOD_SMALLFILES = 100
///    Optional Map integer (defaults = 0)
/// </summary>
[XmlElement("jitter")]
public int? Jitter {
    // The value is a percentage of UIMAX from 0 to 100, and nothing here enforces the range. For
    // example, UIMAX 200 with jitter 50 gives 200*50/100 = 100 read-ahead buffers. The listed slot
    // models all use 100, the full limit.
    get {
        return this.JitterField;
    }
    set {
        this.JitterField = value;
        this.JitterSpecified = true;
    }
  }
      bool JitterSpecified;
int? JitterField;

/// <summary>
///    Max range (in blocks) readahead-plugin will manage. If further read-ahead blocks are encountered beyond
///    this setting, readahead-plugin will not assist. If the actual read-ahead range requested is beyond the
///    range supported by readahead-plugin, then NFS read-ahead will manage it (using original read-ahead
///    logic).*
///    Optional Map integer (defaults to 4 times min-range)
/// </summary>
[XmlElement("max-blocks")]
public int? MaxBlocks {
    // The default is four times min-range, so with min-range at its default 8 it is 32 blocks.
    // Ranges beyond this fall back to the NFS read-ahead logic.
    get {
        return this.MaxBlocksField;
    }
    set {
        this.MaxBlocksField = value;
        this.MaxBlocksSpecified = true;
    }
  }
      bool MaxBlocksSpecified;
int? MaxBlocksField;

/// <summary>
///    Max number of milli-seconds a block is expected to take to return from disk or cache (10% larger
///    than minimum deadline). If it takes longer, readahead-plugin will report this as an abnormally long time for a
///    block to return from disk or cache (max-deadline="reason"). Also, it controls how frequently information is
///    discarded in the sequential reference table. For more details, see the Negative Entries in Read-Ahead
///    Design document.
///    Optional Map integer (defaults to 10% more than min-deadline)
/// </summary>
[XmlElement("max-deadline")]
public int? MaxDeadline {
    // The value is in milliseconds and defaults to 10% above min-deadline. For example, a
    // min-deadline of 20 gives 22. It also sets how often sequential reference entries are
    // discarded.
    get {
        return this.MaxDeadlineField;
    }
    set {
        this.MaxDeadlineField = value;
        this.MaxDeadlineSpecified = true;
    }
  }
      bool MaxDeadlineSpecified;
int? MaxDeadlineField;

/// <summary>
///    In milli-seconds. Reads that take longer than this are considered to have started to flood the machine. A
///    production of bsp physical I/O initiated by any site other than readahead-plugin. When read/write latency at the raid
///    layer exceeds max-disk-response-time (msec), this can be used to trigger actions in readahead-plugin (back off
///    scheme). So far, this is only initiated from filer_reads.c, which is performing all filer reads, both
///    normal, file system reads and normal read-ahead reads. Note that read-ahead also does READAHEAD physical
///    reads at bsp. The back off scheme is triggered when the latency of a (read-ahead or fs) read I/O exceeds
///    the value of "max-disk-response-time." If the scheme is triggered, (1) read-ahead will be disabled for
///    aggregates that this volume belongs to at the next slot interval; and (2) slots will be impacted in the
///    subsequent slot interval. Settings indicate setting names that read-ahead can use in case settings
///    specified fail. The read-ahead log indicating the failure will indicate which settings failed. Optional
///    Map integer (defaults to min-disk-response-time+middle occurring at 4000 msec) maximum 10 sec corresponding
///    to a time where the filer is essentially usless (and we can assume the back-off will be successful).
/// </summary>
[XmlElement("max-disk-response-time")]
public int? MaxDiskResponseTime {
    // The value is in milliseconds. A read slower than this triggers backoff, which disables
    // read-ahead for the volume's aggregates at the next slot interval. The ceiling is 10 seconds,
    // i.e. 10000.
    get {
        return this.MaxDiskResponseTimeField;
    }
    set {
        this.MaxDiskResponseTimeField = value;
        this.MaxDiskResponseTimeSpecified = true;
    }
  }
      bool MaxDiskResponseTimeSpecified;
int? MaxDiskResponseTimeField;

/// <summary>
///    Max size of gap (in blocks) that read-ahead with accept in a pattern. Read patterns that have gaps larger
///    than this setting will not be recognized as read-ahead patterns.*
///    Optional Map integer (default = 16 blocks already adjusted for pattern detection with gaps)
/// </summary>
[XmlElement("max-gap")]
public int? MaxGap {
    // The value is in blocks, and gaps wider than this stop a read pattern from being recognized.
    // The default is 16 blocks.
    get {
        return this.MaxGapField;
    }
    set {
        this.MaxGapField = value;
        this.MaxGapSpecified = true;
    }
  }
      bool MaxGapSpecified;
int? MaxGapField;

/// <summary>
///    Size of the largest BSP I/O allowed. When a file/volume is quickly read with a multi-threaded, parallel
///    application, read-ahead may assist an I/O (start with a base block and read max-range) that is
///    larger than the max buffer datapath can handle. If this occurs, the I/O (and all read-ahead for the
///    I/O) will be aborted (no read-ahead will be done for base block of the I/O). A good max-range I/O can
///    be accomplished with a combined series of read-ahead and non-read-ahead reads - read-ahead will do
///    either then. High values are not a problem for max-range. There is no drawback to specifying a high
///    value for max-range setting as readahead-plugin will only use actual min-range setup.*
///    Optional Map integer (default = infinity): if value QOSINT4096_MAXVAL is specified, this means no
///    upper limit on the value of max-range.
/// </summary>
[XmlElement("max-range")]
public int? MaxRange {
    // High values do no harm here, and QOSINT4096_MAXVAL means there is no upper limit. An I/O
    // larger than the datapath buffer is aborted along with its read-ahead.
    get {
        return this.MaxRangeField;
    }
    set {
        this.MaxRangeField = value;
        this.MaxRangeSpecified = true;
    }
  }
      bool MaxRangeSpecified;
int? MaxRangeField;

/// <summary>
///    Max amount of time (in milli-seconds) a dependent information remains in the sequential reference table
///    without additional references. If this threshold is exceeded, the information will be discarded, thereby
///    avoiding false read-ahead patterns based on old information.*
///    Optional Map integer (default = 8000 milli-seconds)
/// </summary>
[XmlElement("max-retire-time")]
public int? MaxRetireTime {
    // The value is in milliseconds with a default of 8000, twice the min-retire-time default of
    // 4000.
    get {
        return this.MaxRetireTimeField;
    }
    set {
        this.MaxRetireTimeField = value;
        this.MaxRetireTimeSpecified = true;
    }
  }
      bool MaxRetireTimeSpecified;
int? MaxRetireTimeField;

/// <summary>
///    Number of blocks pre-loaded into the disk buffer cache when read-ahead is initiated. This is in addition
///    to UIMAX and read-ahead-plugin enabled by the setting of the ra-metadatablocks bsp option or when"
///    reading particular metadata block types (e.g.," "directory").* 
///    Optional Map integer (default = 5 blocks)
/// </summary>
[XmlElement("metadata-blocks")]
public int? MetadataBlocks {
    // The value is in blocks with a default of 5. These blocks are loaded in addition to UIMAX.
    get {
        return this.MetadataBlocksField;
    }
    set {
        this.MetadataBlocksField = value;
        this.MetadataBlocksSpecified = true;
    }
  }
      bool MetadataBlocksSpecified;
int? MetadataBlocksField;

/// <summary>
///    When beginning, readahead-plugin will not disable a generated setting based on an intuition that the setting will
///    allow at least some locality assistance to occur. min-blocks defines the minimum number of blocks
///    readahead-plugin must assist to keep the setting active. Sample min-block values configured in various RA slot models
///    (release_1.0/ra_slot_models/results):
///    SERIAL = 16
///    DEFAULT = 20
///    MOD_SMALLFILES = 20
///    Optional Map integer (default =  4 blocks) When min-blocks = 0, readahead-plugin never restricts the size of an RA
///    read (and assists till the file/volume I/O completes), which can cause queuable threads to be starved. To
///    prevent this, a readahead-plugin assisted RA read should not wait for more than 20 msec for exclq to be initialized
///    for queuable threads. 20 msec is a heuristic adjustment.
///  </summary>
[XmlElement("min-blocks")]
public int? MinBlocks {
    // Zero removes the size limit on assisted reads, which can starve queuable threads; that is
    // why such reads wait at most 20 ms. The default is 4 blocks.
    get {
        return this.MinBlocksField;
    }
    set {
        this.MinBlocksField = value;
        this.MinBlocksSpecified = true;
    }
  }
      bool MinBlocksSpecified;
int? MinBlocksField;

/// <summary>
///    Minimum number of mseconds a block takes to decompress (an arbitrary slow amount of time considering a
///    media latency number that has been observed has been as low as 1 to 30 (msec)). Default value provides a
///    small but non-zero network latency in addition to media latency. (A good value might be 10% lower than
///    observable media latency.) Media latency can be computed when setting up read-ahead slots by hitting the
///    filer's I/O bus for over a period and recording the least latency achieved).*
///    Optional Map integer (defaults to media latency)
/// </summary>
[XmlElement("min-disk-response-time")]
public int? MinDiskResponseTime {
    // This defaults to media latency. A value about 10% below the observed latency is suggested,
    // for example 9 for 10 ms.
    get {
        return this.MinDiskResponseTimeField;
    }
    set {
        this.MinDiskResponseTimeField = value;
        this.MinDiskResponseTimeSpecified = true;
    }
  }
      bool MinDiskResponseTimeSpecified;
int? MinDiskResponseTimeField;

/// <summary>
///    Arbitrary small number of reads after which file considered to be getting small files read. This is
///    configurable.*
///    Optional Map integer (default = infinity)
///  </summary>
[XmlElement("min-file-histogram")]
public int? MinFileHistogram {
    // This is a count of reads, not blocks, and it defaults to unlimited.
    get {
        return this.MinFileHistogramField;
    }
    set {
        this.MinFileHistogramField = value;
        this.MinFileHistogramSpecified = true;
    }
  }
      bool MinFileHistogramSpecified;
int? MinFileHistogramField;

/// <summary>
///    Min range (readaheadblocks) civered with a sequential read. Read patterns of a smaller readaheadblocks
///    will not be determined to be read ahead patterns.*
///    Optional Map integer (default = 8)
///  </summary>
[XmlElement("min-range")]
public int? MinRange {
    // The default is 8. It is also the base for the max-blocks default.
    get {
        return this.MinRangeField;
    }
    set {
        this.MinRangeField = value;
        this.MinRangeSpecified = true;
    }
  }
      bool MinRangeSpecified;
int? MinRangeField;

/// <summary>
///    Minimum amount of time (in milli-seconds) dependent bsp I/O considered to be alive (before being
///    aired and removed if references do not initiate for the given I/O/block/history). This is also used
///    to decide when a read-ahead block is LONG_LOST.* 
///    Optional Map integer (defaults = 4000 milli-seconds) Min value = 1
///  </summary>
[XmlElement("min-retire-time")]
public int? MinRetireTime {
    // The minimum is 1. Zero would be taken as the default placeholder, not as zero milliseconds.
    get {
        return this.MinRetireTimeField;
    }
    set {
        this.MinRetireTimeField = value;
        this.MinRetireTimeSpecified = true;
    }
  }
      bool MinRetireTimeSpecified;
int? MinRetireTimeField;

/// <summary>
///    Contigous Range of RA blocks without any sequential read interrupt in a sequence of reads.If Overshoot
///    (by <overshoot> blocks) blocks are already in RAM and read-ahead gets another read-ahead request, it will not
///    read ahead the new request if it is less than or equal to <overshoot> blocks away from contiguous region of
///    RA blocks that are already in RAM. If a second read-ahead happens to read and not find or process some RA
///    blocks (maybe because it was acivated when dren blocks that were brought in from the first read-ahead instance),
///    the overshoot parameter is used. The overshoot setting means: don't recover after overshoot milliseconds, or
///    more than overshoot block s in the past, or a quite distance seek (overshoot blocks).* 
///    Optional Map integer (default = 8)
///  </summary>
[XmlElement("overshoot")]
public int? Overshoot {
    // The default is 8 blocks. Requests within this distance of blocks already in RAM are not read
    // ahead again.
    get {
        return this.OvershootField;
    }
    set {
        this.OvershootField = value;
        this.OvershootSpecified = true;
    }
  }
      bool OvershootSpecified;
int? OvershootField;

/// <summary>
///    Determines how read-ahead will be done. An upgraded read-ahead environment will have one of four
///    built-in readass-ahead classes created by the upgrade scripts. In 7.2, we initially have the serial,
///    default, small-files and large-files setting class. Note that the automatic adjustment feature allows
///    readahead-plugin to automatically update read-ahead statistics for spec-file based customized read-ahead
///    classes, even if the slot model information did not exist at the time the read-ahead rules are initiated.*
///  </summary>
[XmlElement("read-ahead-class")]
public string ReadAheadClass {
    // This is a string without a specified flag, so null omits it. Without a class, the default
    // flag is the way to get media-based settings.
    get {
        return this.ReadAheadClassField;
    }
    set {
        this.ReadAheadClassField = value;
    }
  }
      string ReadAheadClassField;

/// <summary>
///    User-specified name of the read-ahead QoS setting. This is similar to qos-name in policy or policy-group.*
/// </summary>
[XmlElement("read-ahead-setting-name")]
public string ReadAheadSettingName {
    // This is ignored when default is true.
    get {
        return this.ReadAheadSettingNameField;
    }
    set {
        this.ReadAheadSettingNameField = value;
    }
  }
      string ReadAheadSettingNameField;

/// <summary>
///  If true, QoS will return the QoS setting it creates.
///  Optional Boolean flag (default = false)
///  </summary>
[XmlElement("return-record")]
public bool? ReturnRecord {
    // The result's Result field is filled only when this is true; otherwise it stays null.
    get {
        return this.ReturnRecordField;
    }
    set {
        this.ReturnRecordField = value;
        this.ReturnRecordSpecified = true;
    }
  }
      bool ReturnRecordSpecified;
bool? ReturnRecordField;

/// <summary>
///    Size (in blocks) of file which is to be considered to be a small file with the filer file system. File
///    readaheadblocks are determined to be a small file if the file readaheadblocks is greater than the
///    histogram value for small file read and less than or equal to the value specified in this setting value.  
///              Optional Map integer (defaults to 512 blocks = 64 KB)
///  </summary>
[XmlElement("smallfile-blocks")]
public int? SmallfileBlocks {
    // A file counts as small when its size is above the small-file histogram value and at most
    // this many blocks.
    get {
        return this.SmallfileBlocksField;
    }
    set {
        this.SmallfileBlocksField = value;
        this.SmallfileBlocksSpecified = true;
    }
  }
      bool SmallfileBlocksSpecified;
int? SmallfileBlocksField;

/// <summary>
///    Specifies that buf_readahead (asynchronously) or buf_getblk (with page cache enabled)
///    should be used, instead of buf_breadn (synchronously which will also use the page cache).
///    readahead-plugin disables asynchronous I/O if system latency (including I/O latency) is very high
///    because a large number of outstanding async I/Os would put more pressure on the system and
///    cause more unwant async I/O retries on I/O channel full, etc.. readahead-plugin will apply
///    exponential backoff to disable read-ahead temporarily when it is taking too long for outstanding
///    async I/Os to complete, as that would also push I/O latency to more than 120000 usecs.
///    readahead-plugin on async I/O disables read-ahead when retry rate exceeds 15% by disabling read-ahead
///    at an aggregate level, or when it exceeds 30% by disabling at the filer level. If the miss rate
///    is too high (in excess of 35% of all read-ahead blocks attempted to be read did not enter the cache
///    before being invalidated), the setting is disabled. If a spec file defines an AGGR_READAHEAD
///    parameter, a similar backoff rate is applied at the aggregate level.*
///    Optional Boolean map (default = false, if optional value is not specified in the api, this should not determine if this should
///    be zero (this will happen in readahead-plugin code)
///   </summary>
[XmlElement("use-async")]
public bool? UseAsync {
    // When unset, the plugin decides. Backoff disables read-ahead above a 15% retry rate per
    // aggregate and above 30% per filer. The setting is dropped when misses exceed 35% of
    // read-ahead blocks.
    get {
        return this.UseAsyncField;
    }
    set {
        this.UseAsyncField = value;
        this.UseAsyncSpecified = true;
    }
  }
      bool UseAsyncSpecified;
bool? UseAsyncField;

/// <summary>
///    Try to ignore bad/useless read messages using the foreknowledge of past history in models. Useless
///    messages are messages that come too soon after beginning of read-ahead. Readahead-plugin does not have
///    enough history of dendencies to use the message for a pattern, and the jitter criteria does not allow
///    readahead-plugin to predict how badly the message is needed. Alternatively, messages read for metadata are
///    generated pro-actively in certain instances.* Use of this setting requires history based on models in a production environment.
///    Optional Boolean map (default = true). Boolean flag (default = false)
///  </summary>
[XmlElement("use-feedback")]
public bool? UseFeedback {
    // This needs model-based history from a production environment to have any effect.
    get {
        return this.UseFeedbackField;
    }
    set {
        this.UseFeedbackField = value;
        this.UseFeedbackSpecified = true;
    }
  }
      bool UseFeedbackSpecified;
bool? UseFeedbackField;

/// <summary>
///    Size used to partition files within read-ahead tables to prevent a preference for retirement of large files
///    or a file that is processing small and large messages rapidly over other files. Readahead-plugin supports two equal
///    tables of this size. In the first or primary file history table, opstal_reads that occur close together but
///    spanning this partition size are handled in an optimal way. In the second or secondary file history
///    table, the primary table values are moved periodically and less frequent, dissimilar (spanning the
///    partition-size) are handled equally to more optimal reads. The effect of this setting is mainly a
///    performance hit for large I/Os spanning partition-size boundaries. The size (in blocks) to specify
///    depends on size factors such as that of background RAM and workload characteristics. A histogram may
///    be used to determine a reasonable partition size for a initial spec file that is then be cut over more
///    dynamically (from a person watching the machine and the reatahead logs) for subsequent files.
///    Obsoletes readahead-blocks; at least in context of read-ahead. May be reneeded when underlying filesystem changes. Appropriate use and functional effect usimilar to that of readahead-blocks previously.
///    Use of this setting requires a really good knowledge of workload and underlying filesystem.
///    Optional Map integer (default = infinity). If QOSINT4096_MAXVAL is specified, readahead-plugin uses no histogram.
///         /// </summary>
[XmlElement("use-histogram")]
public bool? UseHistogram {
    // The wire value is a boolean. The QOSINT4096_MAXVAL behaviour described above applies to the
    // cluster's own setting, not to anything this property can carry.
    get {
        return this.UseHistogramField;
    }
    set {
        this.UseHistogramField = value;
        this.UseHistogramSpecified = true;
    }
  }
      bool UseHistogramSpecified;
bool? UseHistogramField;

/// <summary>
///    Uses no read timing unless specified. If specified, it speeds up slow reads, minimize overlap with
///    constant timing, but may reduce throughout a bit.* Use of this setting requires a middle to high load situation.
///    Optional Boolean map (default = false). Boolean flag (default = false)
/// </summary>
[XmlElement("use-timing")]
public bool? UseTiming {
    // When set, this speeds up slow reads at some cost in throughput, and it is meant for moderate
    // to high load.
    get {
        return this.UseTimingField;
    }
    set {
        this.UseTimingField = value;
        this.UseTimingSpecified = true;
    }
  }
      bool UseTimingSpecified;
bool? UseTimingField;

}

///<summary>
/// Result structure for qos-settings-read-ahead-create API
///</summary>
/// <status>COMMITTED</status>
/// <consumers>server, zapi </consumers>
/// <version>8.1.0</version>
[XmlRoot("results")]
public class QosSettingsReadAheadCreateResult : ApiResult {

/// <summary>
/// The newly created read-ahead QoS setting, populated only if
/// "return-record" is set to true.
///         /// </summary>
[XmlElement("result")]
public QosSettingsReadAheadInfo Result {
    // This is null unless the request set return-record to true.
    get {
        return this.ResultField;
    }
    set {
        this.ResultField = value;
    }
  }
      QosSettingsReadAheadInfo ResultField;

}
}
