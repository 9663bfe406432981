/*
 * Builds the request that resumes a volume move. It names the source volume plus optional cutover
 * and safety settings, and reads back a list of error or warning entries. Each optional int or
 * bool setting uses a private nullable field and a public Specified flag. Only properties whose
 * setters have run get serialized. SourceVolume is a plain string and is omitted when null.
 */
using System.Xml.Serialization;


namespace GaldaLor.Filer.Volume
{
    /// <summary>
    /// This API is used to resume an aborted volume move operation
    /// </summary>
    [XmlRoot("volume-move-resume")]
    public partial class VolumeMoveResume : NaApi<VolumeMoveResumeResult>
    {
        /// <summary>
        /// Backing fields are private, so the setters are the only path that sets a value and its
        /// flag together.
        /// </summary>
        private int? CutoverAttemptsField;
        /// <summary>
        /// XmlIgnore keeps the flag out of the output. XmlSerializer pairs it with CutoverAttempts
        /// by name to decide whether cutover-attempts is written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CutoverAttemptsSpecified;
        private int? CutoverWindowField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CutoverWindowSpecified;
        private bool? IsKeepSourceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsKeepSourceSpecified;
        private bool? IsManualCutoverField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsManualCutoverSpecified;
        private bool? IsOverrideWarningsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOverrideWarningsSpecified;
        /// <summary>
        /// Number of cutover attempts
        /// </summary>
        [XmlElement("cutover-attempts")]
        public int? CutoverAttempts
        {
            get { return CutoverAttemptsField; }
            set
            {
                CutoverAttemptsField = value;
                // Setting CutoverAttempts = 3 raises the flag and emits cutover-attempts.
                // Assigning null also raises it.
                CutoverAttemptsSpecified = true;
            }
        }
        
        /// <summary>
        /// Cutover window in seconds
        /// </summary>
        [XmlElement("cutover-window")]
        public int? CutoverWindow
        {
            get { return CutoverWindowField; }
            set
            {
                CutoverWindowField = value;
                // The value is sent unchanged, with no unit conversion here.
                CutoverWindowSpecified = true;
            }
        }

        /// <summary>
        /// Keep source volume after successful move
        /// </summary>
        [XmlElement("is-keep-source")]
        public bool? IsKeepSource
        {
            get { return IsKeepSourceField; }
            set
            {
                IsKeepSourceField = value;
                IsKeepSourceSpecified = true;
            }
        }
        
        /// <summary>
        /// Manual control of cutover
        /// </summary>
        [XmlElement("is-manual-cutover")]
        public bool? IsManualCutover
        {
            get { return IsManualCutoverField; }
            set
            {
                IsManualCutoverField = value;
                IsManualCutoverSpecified = true;
            }
        }
        
        /// <summary>
        /// Ignore warnings from the precheck
        /// </summary>
        [XmlElement("is-override-warnings")]
        public bool? IsOverrideWarnings
        {
            get { return IsOverrideWarningsField; }
            set
            {
                IsOverrideWarningsField = value;
                // IsOverrideWarnings = false is still sent, because the flag decides whether the
                // element is included, not the value.
                IsOverrideWarningsSpecified = true;
            }
        }
        
        /// <summary>
        /// Fully qualified volume name
        /// </summary>
        [XmlElement("source-volume")]
        public string SourceVolume { get; set; }
    }

    [XmlRoot("results")]
    public class VolumeMoveResumeResult : ApiResult
    {
        /// <summary>
        /// Nested as errors-warnings holding errors-warnings-info items. A reply without the
        /// wrapper leaves this null, so check before iterating.
        /// </summary>
        [XmlArray("errors-warnings")]
        [XmlArrayItem("errors-warnings-info")]
        public ErrorsWarningsInfo[] ErrorsWarnings { get; set; }
    }
}
