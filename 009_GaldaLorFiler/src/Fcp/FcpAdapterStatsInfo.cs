namespace GaldaLor.Filer.Fcp {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// The stats information for a FC-adapter.
    /// </summary>
    [XmlRoot("fcp-adapter-stats-info")]
    public class FcpAdapterStatsInfo : NaSerializable {
        /// <summary>
        /// The FC Adapter to which this statistics is tied.
        /// 
        /// </summary>
        private string adapter;

        /// <summary>
        /// Each instance holds one adapter's figures from a response. Every long? here is null when
        /// its element is missing, which is distinct from a reported zero.
        /// </summary>
        [XmlElement("adapter")]
        public string Adapter {
            get {
                return this.adapter;
            }
            set {
                this.adapter = value;
            }
        }

        /// <summary>
        /// Number of times the adapter was reset.
        /// 
        /// </summary>
        private long? adapterResets;

        /// <summary>
        /// Null means the response had no reset count; 0 means it reported none.
        /// </summary>
        [XmlElement("adapter-resets")]
        public long? AdapterResets {
            get {
                return this.adapterResets;
            }
            set {
                this.adapterResets = value;
            }
        }

        /// <summary>
        /// Number of CRC errors observed.
        /// 
        /// </summary>
        private long? crcErrors;

        /// <summary>
        /// CRC errors, discarded frames and invalid transmit words are separate counters. None is
        /// derived from another in this type.
        /// </summary>
        [XmlElement("crc-errors")]
        public long? CrcErrors {
            get {
                return this.crcErrors;
            }
            set {
                this.crcErrors = value;
            }
        }

        /// <summary>
        /// Number of frames discarded.
        /// 
        /// </summary>
        private long? discardedFrames;

        [XmlElement("discarded-frames")]
        public long? DiscardedFrames {
            get {
                return this.discardedFrames;
            }
            set {
                this.discardedFrames = value;
            }
        }

        /// <summary>
        /// **Total number of frame overruns.**
        /// 
        /// </summary>
        private long? frameOverruns;

        /// <summary>
        /// Overruns and underruns are kept apart. A combined figure must be summed by the caller,
        /// for example 4 and 6 give 10.
        /// </summary>
        [XmlElement("frame-overruns")]
        public long? FrameOverruns {
            get {
                return this.frameOverruns;
            }
            set {
                this.frameOverruns = value;
            }
        }

        /// <summary>
        /// Total number of frame underruns.
        /// 
        /// </summary>
        private long? frameUnderruns;

        [XmlElement("frame-underruns")]
        public long? FrameUnderruns {
            get {
                return this.frameUnderruns;
            }
            set {
                this.frameUnderruns = value;
            }
        }

        /// <summary>
        /// Number of initiators connected to this adapter.
        /// 
        /// </summary>
        private long? initiatorsConnected;

        /// <summary>
        /// This counts connected initiators, which is distinct from the login and logout totals
        /// further down.
        /// </summary>
        [XmlElement("initiators-connected")]
        public long? InitiatorsConnected {
            get {
                return this.initiatorsConnected;
            }
            set {
                this.initiatorsConnected = value;
            }
        }

        /// <summary>
        /// **Total number of transmit words that are invalid.**
        /// 
        /// </summary>
        private long? invalidXmitWords;

        [XmlElement("invalid-xmit-words")]
        public long? InvalidXmitWords {
            get {
                return this.invalidXmitWords;
            }
            set {
                this.invalidXmitWords = value;
            }
        }

        /// <summary>
        /// true is if the SFP diagnostics are internally calibrated for
        /// supporting this optic.
        /// </summary>
        private bool? isSfpDiagnosticsInternallyCalibrated;

        /// <summary>
        /// Only this flag, the two power-range flags and SfpWavelength have Specified fields. Each
        /// turns true once its setter runs, including during deserialization.
        /// </summary>
        [XmlIgnore]
        public bool IsSfpDiagnosticsInternallyCalibratedSpecified;

        [XmlElement("is-sfp-diagnostics-internally-calibrated")]
        public bool? IsSfpDiagnosticsInternallyCalibrated {
            get {
                return this.isSfpDiagnosticsInternallyCalibrated;
            }
            set {
                this.isSfpDiagnosticsInternallyCalibrated = value;
                IsSfpDiagnosticsInternallyCalibratedSpecified = true;
            }
        }

        /// <summary>
        /// This field is true if the optical transceiver is valid
        /// </summary>
        private bool? isSfpOpticalTransceiverValid;

        /// <summary>
        /// This one has no Specified flag, so null alone marks the element as absent.
        /// </summary>
        [XmlElement("is-sfp-optical-transceiver-valid")]
        public bool? IsSfpOpticalTransceiverValid {
            get {
                return this.isSfpOpticalTransceiverValid;
            }
            set {
                this.isSfpOpticalTransceiverValid = value;
            }
        }

        /// <summary>
        /// This field is true if SFP received power is within range
        /// </summary>
        private bool? isSfpRxPowerInRange;

        [XmlIgnore]
        public bool IsSfpRxPowerInRangeSpecified;

        /// <summary>
        /// True means received power is within range. The reading itself is the text in SfpRxPower
        /// and is not parsed here.
        /// </summary>
        [XmlElement("is-sfp-rx-power-in-range")]
        public bool? IsSfpRxPowerInRange {
            get {
                return this.isSfpRxPowerInRange;
            }
            set {
                this.isSfpRxPowerInRange = value;
                IsSfpRxPowerInRangeSpecified = true;
            }
        }

        /// <summary>
        /// This field is true if SFP transmit power is within range
        /// </summary>
        private bool? isSfpTxPowerInRange;

        [XmlIgnore]
        public bool IsSfpTxPowerInRangeSpecified;

        /// <summary>
        /// True means transmit power is within range. SfpTxPower holds the reading as unparsed
        /// text.
        /// </summary>
        [XmlElement("is-sfp-tx-power-in-range")]
        public bool? IsSfpTxPowerInRange {
            get {
                return this.isSfpTxPowerInRange;
            }
            set {
                this.isSfpTxPowerInRange = value;
                IsSfpTxPowerInRangeSpecified = true;
            }
        }

        /// <summary>
        /// **Number of link breaks detected.**
        /// 
        /// </summary>
        private long? linkBreaks;

        /// <summary>
        /// Link breaks and LIP resets count link events, apart from the frame error counters above.
        /// </summary>
        [XmlElement("link-breaks")]
        public long? LinkBreaks {
            get {
                return this.linkBreaks;
            }
            set {
                this.linkBreaks = value;
            }
        }

        /// <summary>
        /// **Number of lip resets performed.**
        /// 
        /// </summary>
        private long? lipResets;

        [XmlElement("lip-resets")]
        public long? LipResets {
            get {
                return this.lipResets;
            }
            set {
                this.lipResets = value;
            }
        }

        /// <summary>
        /// **Number of LR signals received.**
        /// 
        /// </summary>
        private long? lrReceived;

        /// <summary>
        /// LR signals are counted received and sent separately. Compare the pair within one
        /// adapter's record.
        /// </summary>
        [XmlElement("lr-received")]
        public long? LrReceived {
            get {
                return this.lrReceived;
            }
            set {
                this.lrReceived = value;
            }
        }

        /// <summary>
        /// **Number of LR signals sent.**
        /// 
        /// </summary>
        private long? lrSent;

        [XmlElement("lr-sent")]
        public long? LrSent {
            get {
                return this.lrSent;
            }
            set {
                this.lrSent = value;
            }
        }

        /// <summary>
        /// **Number of NOS primitives received**
        /// 
        /// </summary>
        private long? nosReceived;

        /// <summary>
        /// NOS and OLS are counted as received only; this type has no sent counterpart for them.
        /// </summary>
        [XmlElement("nos-received")]
        public long? NosReceived {
            get {
                return this.nosReceived;
            }
            set {
                this.nosReceived = value;
            }
        }

        /// <summary>
        /// **Number of OLS primitives received.**
        /// 
        /// </summary>
        private long? olsReceived;

        [XmlElement("ols-received")]
        public long? OlsReceived {
            get {
                return this.olsReceived;
            }
            set {
                this.olsReceived = value;
            }
        }

        /// <summary>
        /// Number of protocol errors.
        /// 
        /// </summary>
        private long? protocolErrors;

        /// <summary>
        /// Protocol errors are a separate count, not a sum of the error counters above.
        /// </summary>
        [XmlElement("protocol-errors")]
        public long? ProtocolErrors {
            get {
                return this.protocolErrors;
            }
            set {
                this.protocolErrors = value;
            }
        }

        /// <summary>
        /// Number of I/Os queued in the queue depth.
        /// 
        /// </summary>
        private long? queueDepth;

        /// <summary>
        /// This is a number of queued I/Os as reported, not a configured limit.
        /// </summary>
        [XmlElement("queue-depth")]
        public long? QueueDepth {
            get {
                return this.queueDepth;
            }
            set {
                this.queueDepth = value;
            }
        }

        /// <summary>
        /// Number of SCSI requests dropped.
        /// 
        /// </summary>
        private long? scsiRequestsDropped;

        /// <summary>
        /// Null means the response had no dropped-request count; 0 means it reported none.
        /// </summary>
        [XmlElement("scsi-requests-dropped")]
        public long? ScsiRequestsDropped {
            get {
                return this.scsiRequestsDropped;
            }
            set {
                this.scsiRequestsDropped = value;
            }
        }

        /// <summary>
        /// SFP+ connector information.
        /// 
        /// </summary>
        private string sfpConnector;

        /// <summary>
        /// The SFP description fields are strings kept exactly as reported. Nothing here splits or
        /// converts them.
        /// </summary>
        [XmlElement("sfp-connector")]
        public string SfpConnector {
            get {
                return this.sfpConnector;
            }
            set {
                this.sfpConnector = value;
            }
        }

        /// <summary>
        /// SFP+ date code information.
        /// 
        /// </summary>
        private string sfpDateCode;

        /// <summary>
        /// Kept as reported text and never converted to a date.
        /// </summary>
        [XmlElement("sfp-date-code")]
        public string SfpDateCode {
            get {
                return this.sfpDateCode;
            }
            set {
                this.sfpDateCode = value;
            }
        }

        /// <summary>
        /// SFP encoding type.
        /// 
        /// </summary>
        private string sfpEncoding;

        [XmlElement("sfp-encoding")]
        public string SfpEncoding {
            get {
                return this.sfpEncoding;
            }
            set {
                this.sfpEncoding = value;
            }
        }

        /// <summary>
        /// SFP supported FC speed info.
        /// 
        /// </summary>
        private string sfpFcSpeedcapabilities;

        /// <summary>
        /// Arrives as one string; any list of speeds inside it is not split here.
        /// </summary>
        [XmlElement("sfp-fc-speedcapabilities")]
        public string SfpFcSpeedcapabilities {
            get {
                return this.sfpFcSpeedcapabilities;
            }
            set {
                this.sfpFcSpeedcapabilities = value;
            }
        }

        /// <summary>
        /// SFP+ form factor information.
        /// 
        /// </summary>
        private string sfpFormfactor;

        [XmlElement("sfp-formfactor")]
        public string SfpFormfactor {
            get {
                return this.sfpFormfactor;
            }
            set {
                this.sfpFormfactor = value;
            }
        }

        /// <summary>
        /// SFP+ part number information.
        /// 
        /// </summary>
        private string sfpPartNumber;

        [XmlElement("sfp-part-number")]
        public string SfpPartNumber {
            get {
                return this.sfpPartNumber;
            }
            set {
                this.sfpPartNumber = value;
            }
        }

        /// <summary>
        /// SFP+ revision information.
        /// 
        /// </summary>
        private string sfpRev;

        [XmlElement("sfp-rev")]
        public string SfpRev {
            get {
                return this.sfpRev;
            }
            set {
                this.sfpRev = value;
            }
        }

        /// <summary>
        /// Receive power on the SFP+.
        /// 
        /// </summary>
        private string sfpRxPower;

        /// <summary>
        /// Power readings are strings, so any unit stays in the text. The in-range verdict comes
        /// from IsSfpRxPowerInRange, not from this value.
        /// </summary>
        [XmlElement("sfp-rx-power")]
        public string SfpRxPower {
            get {
                return this.sfpRxPower;
            }
            set {
                this.sfpRxPower = value;
            }
        }

        /// <summary>
        /// SFP+ serial number information.
        /// 
        /// </summary>
        private string sfpSerialNumber;

        [XmlElement("sfp-serial-number")]
        public string SfpSerialNumber {
            get {
                return this.sfpSerialNumber;
            }
            set {
                this.sfpSerialNumber = value;
            }
        }

        /// <summary>
        /// Transmit power on the SFP+.
        /// 
        /// </summary>
        private string sfpTxPower;

        [XmlElement("sfp-tx-power")]
        public string SfpTxPower {
            get {
                return this.sfpTxPower;
            }
            set {
                this.sfpTxPower = value;
            }
        }

        /// <summary>
        /// SFP+ vendor name information.
        /// 
        /// </summary>
        private string sfpVendorName;

        [XmlElement("sfp-vendor-name")]
        public string SfpVendorName {
            get {
                return this.sfpVendorName;
            }
            set {
                this.sfpVendorName = value;
            }
        }

        /// <summary>
        /// SFP+ vendor OUI information.
        /// 
        /// </summary>
        private string sfpVendorOui;

        /// <summary>
        /// Kept as text exactly as reported.
        /// </summary>
        [XmlElement("sfp-vendor-oui")]
        public string SfpVendorOui {
            get {
                return this.sfpVendorOui;
            }
            set {
                this.sfpVendorOui = value;
            }
        }

        /// <summary>
        /// Wavelength to which the SFP+ is tuned.
        /// 
        /// </summary>
        private long? sfpWavelength;

        [XmlIgnore]
        public bool SfpWavelengthSpecified;

        /// <summary>
        /// Unlike the other SFP fields this one is numeric. SfpWavelengthSpecified tells whether
        /// the response carried it.
        /// </summary>
        [XmlElement("sfp-wavelength")]
        public long? SfpWavelength {
            get {
                return this.sfpWavelength;
            }
            set {
                this.sfpWavelength = value;
                SfpWavelengthSpecified = true;
            }
        }

        /// <summary>
        /// **Total number of spurious interrupts.**
        /// 
        /// </summary>
        private long? spuriousInterrupts;

        /// <summary>
        /// Null means no interrupt count was reported.
        /// </summary>
        [XmlElement("spurious-interrupts")]
        public long? SpuriousInterrupts {
            get {
                return this.spuriousInterrupts;
            }
            set {
                this.spuriousInterrupts = value;
            }
        }

        /// <summary>
        /// **Number of logins- for a 4G/1G adapter, there can be a maximum
        /// of 512 logins.**
        /// 
        /// </summary>
        private long? totalLogins;

        /// <summary>
        /// For a 4G/1G adapter this count goes no higher than 512.
        /// </summary>
        [XmlElement("total-logins")]
        public long? TotalLogins {
            get {
                return this.totalLogins;
            }
            set {
                this.totalLogins = value;
            }
        }

        /// <summary>
        /// **Number of logouts - for a 4G/1G adapter, there can be a
        /// maximum of 512 logouts.**
        /// 
        /// </summary>
        private long? totalLogouts;

        /// <summary>
        /// Logouts share the same 512 ceiling on a 4G/1G adapter. Any difference from TotalLogins
        /// is left to the caller, for example 40 logins and 38 logouts give 2.
        /// </summary>
        [XmlElement("total-logouts")]
        public long? TotalLogouts {
            get {
                return this.totalLogouts;
            }
            set {
                this.totalLogouts = value;
            }
        }
    }
}
