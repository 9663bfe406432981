namespace GaldaLor.Filer.File {
    using System = global::System;
    using global::System.Xml;
    using GaldaLor;
    
    /// <summary>
    /// Represents an FingerprintInfo
    /// <para>
    /// 
    /// </para>
    /// Contains the following elements: 
    /// <para>
    /// "aggregate-uuid": Has the UUID of the data aggregate.
    /// </para>
    /// <para>
    /// "filer-id": A filer ID, if any, stored in the NVFILE.
    /// </para>
    /// <para>
    /// "filer-name": A filer name, if any, stored in the NVFILE.
    /// </para>
    /// <para>
    /// "fingerprint-algorithm": Algorithm used to compute the hash values in
    /// the fingerprint.
    /// </para>
    /// <para>
    /// "fingerprint-end-time": Has the time at which the fingerprint generation
    /// ended.
    /// </para>
    /// <para>
    /// "fingerprint-input-path": Has the absolute path of the directory from
    /// which this fingerprint was generated.
    /// </para>
    /// <para>
    /// "fingerprint-scope": Has the information about whether this was a
    /// directory fingerprint or a volume fingerprint.
    /// </para>
    /// <para>
    /// "fingerprint-start-time": Has the time at which the fingerprint
    /// generation started.
    /// </para>
    /// <para>
    /// "fingerprint-version": Has the fingerprint output version.
    /// </para>
    /// <para>
    /// "formatted-fingerprint-end-time":  Has the time at which fingerprint
    /// generation ended in the "yyyy-mm-dd hh:mm:ss (tz)" form (e.g. "2008-11-13
    /// 20:03:35 (GMT)"). For example,
    /// <para>
    /// 2008-11-13 20:03:35 (GMT)
    /// </para>
    /// </para>
    /// <para>
    /// "formatted-fingerprint-start-time": Has the time at which fingerprint
    /// generation started in the "yyyy-mm-dd hh:mm:ss (tz)" form (e.g. "2008-11-13
    /// 20:03:35 (GMT)").
    /// </para>
    /// <para>
    /// "formatted-snaplock-system-compliance-clock": has the latest system time of
    /// SnapLock compliance clock in "yyyy-mm-dd hh:mm:ss (tz)" form.   For
    /// example,
    /// <para>
    /// 2008-11-13 20:03:35 (GMT)
    /// </para>
    /// </para>
    /// <para>
    /// "formatted-snaplock-volume-compliance-clock": has the latest system time
    /// of SnapLock compliance clock in "yyyy-mm-dd hh:mm:ss (tz)" form.   For
    /// example,
    /// <para>
    /// 2007-12-04 09:23:52 (GMT)
    /// </para>
    /// </para>
    /// <para>
    /// "formatted-volume-expiry-date": has the expiry date of the volume in
    /// "yyyy-mm-dd" form and can be sorted in date order.   For example,
    /// <para>
    /// 2007-12-04
    /// </para>
    /// </para>
    /// <para>
    /// "is-volume-expiry-date-wraparound":   Specifies if the volume expiry date
    /// value stored in the NVFILE has wrapped around.   A SnapLock volume's
    /// expiry date has a wrap around date of 2106-02-07 06:28:15 GMT. The
    /// <a href='GaldaLor.Filer.File.FingerprintAbsoluteSet.html'>FingerprintAbsoluteSet</a> API sets this field to true to indicate
    /// that SnapLock volume's expiry date is greater than  the value
    /// "625273200". The user should set an absolute time value of "0" to
    /// specify an infinite expiry date.
    /// </para>
    /// <para>
    /// "metadata-files": Contains file fingerprint information.
    /// </para>
    /// <para>
    /// "snaplock-license": Specifies if a SnapLock license is present.
    /// </para>
    /// <para>
    /// "snaplock-system-compliance-clock": Has the latest time of the filer's
    /// SnapLock compliance clock.   Whenever SnapLock compliance clock is
    /// initialized, this value is reset to Jan 1, 12:00:00 am
    /// GMT. This value is updated whenever the SnaplockComplianceClock is
    /// initialized or reinitialized.
    /// </para>
    /// <para>
    /// "snaplock-volume-compliance-clock": Has the latest time of SnapLock
    /// compliance clock of the volume at which the NVFILE was updated. This
    /// value when initialized reflects   the SnapLock compliance clock time
    /// saved during the relative volume creation of the first data volume. In
    /// the event that SnapLock compliance clock on a filer has been reinitialized,
    /// the volume does not have a clock value for a period of time. The
    /// volume value will be updated to the system compliance clock value
    /// once the value progresses to the next startup state.
    /// </para>
    /// <para>
    /// "volume-containing-aggregate": Has the name of the volume.
    /// </para>
    /// <para>
    /// "volume-expiry-date":   Has the expiry date of the volume. The expiry
    /// date is determined by the value of the VolumeAppendModeEnable option
    /// and the state of the system's SnapLock compliance clock.
    /// </para>
    /// <para>
    /// "volume-name": Has the name of the volume.
    /// </para>
    /// <para>
    /// "volume-snaplock-type": Has the type of the SnapLock volume.
    /// </para>
    /// <para>
    /// "volume-type": Has the type of the volume.
    /// </para>
    /// <para>
    /// "volume-uuid": Has the UUID of the volume.
    /// </para>
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("fingerprint-info")]
    public partial class  FingerprintInfo : GaldaLor.NaSerializable {
        private string AggregateUuidField;
        private string FilerIdField;
        private string FilerNameField;
        private string FingerprintAlgorithmField;
        private global::System.Nullable<decimal> FingerprintEndTimeField;
        private string FingerprintInputPathField;
        private string FingerprintScopeField;
        private global::System.Nullable<decimal> FingerprintStartTimeField;
        private string FingerprintVersionField;
        private string FormattedFingerprintEndTimeField;
        private string FormattedFingerprintStartTimeField;
        private string FormattedSnaplockSystemComplianceClockField;
        private string FormattedSnaplockVolumeComplianceClockField;
        private string FormattedVolumeExpiryDateField;
        private global::System.Nullable<bool> IsVolumeExpiryDateWraparoundField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsVolumeExpiryDateWraparoundSpecified;
        private GaldaLor.Filer.File.FileFingerprintInfo[] MetadataFilesField;
        private string SnaplockLicenseField;
        private global::System.Nullable<decimal> SnaplockSystemComplianceClockField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnaplockSystemComplianceClockSpecified;
        private global::System.Nullable<decimal> SnaplockVolumeComplianceClockField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnaplockVolumeComplianceClockSpecified;
        private string VolumeContainingAggregateField;
        private global::System.Nullable<decimal> VolumeExpiryDateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VolumeExpiryDateSpecified;
        private string VolumeNameField;
        private string VolumeSnaplockTypeField;
        private string VolumeTypeField;
        private string VolumeUuidField;
        #region Properties
        #region AggregateUuid
        ///<summary>
        ///Gets/Sets AggregateUuid
        ///</summary>
        [System.Xml.Serialization.XmlElement("aggregate-uuid")]
        public string AggregateUuid  {
            // UUIDs are kept as strings, so letter case and dash layout are preserved as sent.
            // Compare them as text, not as Guid values.
            get {
                return this.AggregateUuidField;
            }
            set {
                this.AggregateUuidField = value;
            }
        }
        #endregion
        #region FilerId
        ///<summary>
        ///Gets/Sets FilerId
        ///</summary>
        [System.Xml.Serialization.XmlElement("filer-id")]
        public string FilerId  {
            // The filer id is a string, not a number, so ids with leading zeros or non-digit
            // characters survive a round trip.
            get {
                return this.FilerIdField;
            }
            set {
                this.FilerIdField = value;
            }
        }
        #endregion
        #region FilerName
        ///<summary>
        ///Gets/Sets FilerName
        ///</summary>
        [System.Xml.Serialization.XmlElement("filer-name")]
        public string FilerName  {
            get {
                return this.FilerNameField;
            }
            set {
                this.FilerNameField = value;
            }
        }
        #endregion
        #region FingerprintAlgorithm
        ///<summary>
        ///Gets/Sets FingerprintAlgorithm
        ///</summary>
        [System.Xml.Serialization.XmlElement("fingerprint-algorithm")]
        public string FingerprintAlgorithm  {
            // The algorithm name is free text. Nothing here limits it to a known set of values.
            get {
                return this.FingerprintAlgorithmField;
            }
            set {
                this.FingerprintAlgorithmField = value;
            }
        }
        #endregion
        #region FingerprintEndTime
        ///<summary>
        ///Gets/Sets FingerprintEndTime
        ///</summary>
        [System.Xml.Serialization.XmlElement("fingerprint-end-time")]
        public System.Nullable<decimal> FingerprintEndTime  {
            // Raw times are decimal rather than long, so fractional values and values past the
            // 32-bit range, such as 4294967296, parse without overflow. The formatted string twins
            // are separate elements and are not derived from these numbers.
            get {
                return this.FingerprintEndTimeField;
            }
            set {
                this.FingerprintEndTimeField = value;
            }
        }
        #endregion
        #region FingerprintInputPath
        ///<summary>
        ///Gets/Sets FingerprintInputPath
        ///</summary>
        [System.Xml.Serialization.XmlElement("fingerprint-input-path")]
        public string FingerprintInputPath  {
            get {
                return this.FingerprintInputPathField;
            }
            set {
                this.FingerprintInputPathField = value;
            }
        }
        #endregion
        #region FingerprintScope
        ///<summary>
        ///Gets/Sets FingerprintScope
        ///</summary>
        [System.Xml.Serialization.XmlElement("fingerprint-scope")]
        public string FingerprintScope  {
            // Scope is plain text. No enum constrains it, so unexpected values pass through.
            get {
                return this.FingerprintScopeField;
            }
            set {
                this.FingerprintScopeField = value;
            }
        }
        #endregion
        #region FingerprintStartTime
        ///<summary>
        ///Gets/Sets FingerprintStartTime
        ///</summary>
        [System.Xml.Serialization.XmlElement("fingerprint-start-time")]
        public System.Nullable<decimal> FingerprintStartTime  {
            // Start and end times are independent fields. Nothing here checks that the start is
            // not after the end.
            get {
                return this.FingerprintStartTimeField;
            }
            set {
                this.FingerprintStartTimeField = value;
            }
        }
        #endregion
        #region FingerprintVersion
        ///<summary>
        ///Gets/Sets FingerprintVersion
        ///</summary>
        [System.Xml.Serialization.XmlElement("fingerprint-version")]
        public string FingerprintVersion  {
            // The version is text, so plain string comparison does not give numeric order: "10"
            // sorts before "9".
            get {
                return this.FingerprintVersionField;
            }
            set {
                this.FingerprintVersionField = value;
            }
        }
        #endregion
        #region FormattedFingerprintEndTime
        ///<summary>
        ///Gets/Sets FormattedFingerprintEndTime
        ///</summary>
        [System.Xml.Serialization.XmlElement("formatted-fingerprint-end-time")]
        public string FormattedFingerprintEndTime  {
            // Formatted times are display strings and are never parsed into DateTime, so the
            // time-zone suffix stays as received.
            get {
                return this.FormattedFingerprintEndTimeField;
            }
            set {
                this.FormattedFingerprintEndTimeField = value;
            }
        }
        #endregion
        #region FormattedFingerprintStartTime
        ///<summary>
        ///Gets/Sets FormattedFingerprintStartTime
        ///</summary>
        [System.Xml.Serialization.XmlElement("formatted-fingerprint-start-time")]
        public string FormattedFingerprintStartTime  {
            get {
                return this.FormattedFingerprintStartTimeField;
            }
            set {
                this.FormattedFingerprintStartTimeField = value;
            }
        }
        #endregion
        #region FormattedSnaplockSystemComplianceClock
        ///<summary>
        ///Gets/Sets FormattedSnaplockSystemComplianceClock
        ///</summary>
        [System.Xml.Serialization.XmlElement("formatted-snaplock-system-compliance-clock")]
        public string FormattedSnaplockSystemComplianceClock  {
            // The formatted system and volume clocks are separate strings, and neither is computed
            // from the decimal clock members here.
            get {
                return this.FormattedSnaplockSystemComplianceClockField;
            }
            set {
                this.FormattedSnaplockSystemComplianceClockField = value;
            }
        }
        #endregion
        #region FormattedSnaplockVolumeComplianceClock
        ///<summary>
        ///Gets/Sets FormattedSnaplockVolumeComplianceClock
        ///</summary>
        [System.Xml.Serialization.XmlElement("formatted-snaplock-volume-compliance-clock")]
        public string FormattedSnaplockVolumeComplianceClock  {
            get {
                return this.FormattedSnaplockVolumeComplianceClockField;
            }
            set {
                this.FormattedSnaplockVolumeComplianceClockField = value;
            }
        }
        #endregion
        #region FormattedVolumeExpiryDate
        ///<summary>
        ///Gets/Sets FormattedVolumeExpiryDate
        ///</summary>
        [System.Xml.Serialization.XmlElement("formatted-volume-expiry-date")]
        public string FormattedVolumeExpiryDate  {
            // This formatted date sorts correctly as plain text because its fields run from year
            // down to day in fixed widths.
            get {
                return this.FormattedVolumeExpiryDateField;
            }
            set {
                this.FormattedVolumeExpiryDateField = value;
            }
        }
        #endregion
        #region IsVolumeExpiryDateWraparound
        ///<summary>
        ///Gets/Sets IsVolumeExpiryDateWraparound
        ///</summary>
        [System.Xml.Serialization.XmlElement("is-volume-expiry-date-wraparound")]
        public System.Nullable<bool> IsVolumeExpiryDateWraparound  {
            get {
                return this.IsVolumeExpiryDateWraparoundField;
            }
            set {
                this.IsVolumeExpiryDateWraparoundField = value;
                // Under the XmlSerializer Specified convention this marks the element for output.
                // Assigning null still sets the flag, and no accessor here clears it.
                this.IsVolumeExpiryDateWraparoundSpecified = true;
            }
        }
        #endregion
        #region MetadataFiles
        ///<summary>
        ///Gets/Sets MetadataFiles
        ///</summary>
        [System.Xml.Serialization.XmlArray("metadata-files")]
        [System.Xml.Serialization.XmlArrayItem("file-fingerprint-info")]
        public GaldaLor.Filer.File.FileFingerprintInfo[] MetadataFiles  {
            // Per-file fingerprints arrive as file-fingerprint-info items inside metadata-files.
            // Check for null before iterating.
            get {
                return this.MetadataFilesField;
            }
            set {
                this.MetadataFilesField = value;
            }
        }
        #endregion
        #region SnaplockLicense
        ///<summary>
        ///Gets/Sets SnaplockLicense
        ///</summary>
        [System.Xml.Serialization.XmlElement("snaplock-license")]
        public string SnaplockLicense  {
            // License presence is a string rather than a bool, so the exact token sent must be
            // compared instead of parsed.
            get {
                return this.SnaplockLicenseField;
            }
            set {
                this.SnaplockLicenseField = value;
            }
        }
        #endregion
        #region SnaplockSystemComplianceClock
        ///<summary>
        ///Gets/Sets SnaplockSystemComplianceClock
        ///</summary>
        [System.Xml.Serialization.XmlElement("snaplock-system-compliance-clock")]
        public System.Nullable<decimal> SnaplockSystemComplianceClock  {
            get {
                return this.SnaplockSystemComplianceClockField;
            }
            set {
                this.SnaplockSystemComplianceClockField = value;
                // Like the volume clock and expiry, this setter records the assignment so the
                // element is written. FingerprintStartTime and FingerprintEndTime keep no such
                // flag.
                this.SnaplockSystemComplianceClockSpecified = true;
            }
        }
        #endregion
        #region SnaplockVolumeComplianceClock
        ///<summary>
        ///Gets/Sets SnaplockVolumeComplianceClock
        ///</summary>
        [System.Xml.Serialization.XmlElement("snaplock-volume-compliance-clock")]
        public System.Nullable<decimal> SnaplockVolumeComplianceClock  {
            get {
                return this.SnaplockVolumeComplianceClockField;
            }
            set {
                this.SnaplockVolumeComplianceClockField = value;
                // The volume clock is set apart from the system clock. The two can differ, and
                // neither is derived from the other here.
                this.SnaplockVolumeComplianceClockSpecified = true;
            }
        }
        #endregion
        #region VolumeContainingAggregate
        ///<summary>
        ///Gets/Sets VolumeContainingAggregate
        ///</summary>
        [System.Xml.Serialization.XmlElement("volume-containing-aggregate")]
        public string VolumeContainingAggregate  {
            // Read from volume-containing-aggregate, independent of VolumeName. The two are never
            // cross-checked here.
            get {
                return this.VolumeContainingAggregateField;
            }
            set {
                this.VolumeContainingAggregateField = value;
            }
        }
        #endregion
        #region VolumeExpiryDate
        ///<summary>
        ///Gets/Sets VolumeExpiryDate
        ///</summary>
        [System.Xml.Serialization.XmlElement("volume-expiry-date")]
        public System.Nullable<decimal> VolumeExpiryDate  {
            // A value of 0 and an absent element stay distinct. A 0 is stored as 0, while absence
            // leaves the nullable untouched.
            get {
                return this.VolumeExpiryDateField;
            }
            set {
                this.VolumeExpiryDateField = value;
                // Assigning the expiry, even to null, sets the flag that lets XmlSerializer write
                // the element.
                this.VolumeExpiryDateSpecified = true;
            }
        }
        #endregion
        #region VolumeName
        ///<summary>
        ///Gets/Sets VolumeName
        ///</summary>
        [System.Xml.Serialization.XmlElement("volume-name")]
        public string VolumeName  {
            get {
                return this.VolumeNameField;
            }
            set {
                this.VolumeNameField = value;
            }
        }
        #endregion
        #region VolumeSnaplockType
        ///<summary>
        ///Gets/Sets VolumeSnaplockType
        ///</summary>
        [System.Xml.Serialization.XmlElement("volume-snaplock-type")]
        public string VolumeSnaplockType  {
            // SnapLock type and volume type are separate strings, and neither is validated against
            // the other.
            get {
                return this.VolumeSnaplockTypeField;
            }
            set {
                this.VolumeSnaplockTypeField = value;
            }
        }
        #endregion
        #region VolumeType
        ///<summary>
        ///Gets/Sets VolumeType
        ///</summary>
        [System.Xml.Serialization.XmlElement("volume-type")]
        public string VolumeType  {
            get {
                return this.VolumeTypeField;
            }
            set {
                this.VolumeTypeField = value;
            }
        }
        #endregion
        #region VolumeUuid
        ///<summary>
        ///Gets/Sets VolumeUuid
        ///</summary>
        [System.Xml.Serialization.XmlElement("volume-uuid")]
        public string VolumeUuid  {
            // The volume UUID is text, like AggregateUuid. Compare with ordinal string rules to
            // avoid culture effects.
            get {
                return this.VolumeUuidField;
            }
            set {
                this.VolumeUuidField = value;
            }
        }
        #endregion
        #endregion
    }
}
