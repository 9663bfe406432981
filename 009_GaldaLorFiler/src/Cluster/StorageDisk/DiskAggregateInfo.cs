/*
 * Maps one disk-aggregate-info element: names, a checksum type, copy destinations, seven status
 * booleans and three progress percentages. Each nullable boolean and int property has a backing
 * field and an [XmlIgnore] Specified flag. The setter stores the value and raises the flag, so
 * XmlSerializer writes the element only after assignment. The string properties have no flags and
 * are left out when null.
 */
namespace GaldaLor.Filer.Cluster.StorageDisk
{
    using global::System.Xml.Serialization;

    [XmlRoot("disk-aggregate-info")]
    public partial class DiskAggregateInfo: NaSerializable
    {
        /// <summary>
        /// The flags match their properties by name. XmlSerializer also sets a flag to true when it
        /// reads the matching element. A false flag after reading means the element was absent.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CopyPercentCompleteSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMediaScrubbingSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOfflineSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPrefailedSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsReconstructingSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsReplacingSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsZeroedSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsZeroingSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReconstructPercentCompleteSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ZeroingPercentCompleteSpecified;
        /// <summary>
        /// These fields back the gated properties. Assigning a field directly leaves its flag
        /// false, so that value would not be written.
        /// </summary>
        private int? copyPercentComplete;
        private bool? isMediaScrubbing;
        private bool? isOffline;
        private bool? isPrefailed;
        private bool? isReconstructing;
        private bool? isReplacing;
        private bool? isZeroed;
        private bool? isZeroing;
        private int? reconstructPercentComplete;
        private int? zeroingPercentComplete;

        [XmlElement("aggregate-name")]
        public string AggregateName { get; set; }
        [XmlElement("checksum-type")]
        public string ChecksumType { get; set; }
        [XmlElement("copy-destination-cluster-name")]
        public string CopyDestinationClusterName { get; set; }
        [XmlElement("copy-destination-name")]
        public string CopyDestinationName { get; set; }
        /// <summary>
        /// The progress values are int?, so a fractional or out-of-range number in the XML fails to
        /// deserialize. Nothing here limits them to 0–100.
        /// </summary>
        [XmlElement("copy-percent-complete")]
        public int? CopyPercentComplete
        {
            get { return copyPercentComplete; }
            set { copyPercentComplete = value; CopyPercentCompleteSpecified = true; }
        }
        [XmlElement("is-media-scrubbing")]
        public bool? IsMediaScrubbing
        {
            get { return isMediaScrubbing; }
            set { isMediaScrubbing = value; IsMediaScrubbingSpecified = true; }
        }
        [XmlElement("is-offline")]
        public bool? IsOffline
        {
            get { return isOffline; }
            set { isOffline = value; IsOfflineSpecified = true; }
        }
        [XmlElement("is-prefailed")]
        public bool? IsPrefailed
        {
            get { return isPrefailed; }
            set { isPrefailed = value; IsPrefailedSpecified = true; }
        }
        [XmlElement("is-reconstructing")]
        public bool? IsReconstructing
        {
            get { return isReconstructing; }
            set { isReconstructing = value; IsReconstructingSpecified = true; }
        }
        [XmlElement("is-replacing")]
        public bool? IsReplacing
        {
            get { return isReplacing; }
            set { isReplacing = value; IsReplacingSpecified = true; }
        }
        [XmlElement("is-zeroed")]
        public bool? IsZeroed
        {
            get { return isZeroed; }
            set { isZeroed = value; IsZeroedSpecified = true; }
        }
        [XmlElement("is-zeroing")]
        public bool? IsZeroing
        {
            get { return isZeroing; }
            set { isZeroing = value; IsZeroingSpecified = true; }
        }
        /// <summary>
        /// PlexName and RaidGroupName are plain strings with no flag, so each is left out when
        /// null.
        /// </summary>
        [XmlElement("plex-name")]
        public string PlexName { get; set; }
        [XmlElement("raid-group-name")]
        public string RaidGroupName { get; set; }
        [XmlElement("reconstruct-percent-complete")]
        public int? ReconstructPercentComplete
        {
            get { return reconstructPercentComplete; }
            set { reconstructPercentComplete = value; ReconstructPercentCompleteSpecified = true; }
        }
        /// <summary>
        /// Same pattern as the other progress values: assigning null still raises
        /// ZeroingPercentCompleteSpecified.
        /// </summary>
        [XmlElement("zeroing-percent-complete")]
        public int? ZeroingPercentComplete
        {
            get { return zeroingPercentComplete; }
            set { zeroingPercentComplete = value; ZeroingPercentCompleteSpecified = true; }
        }
    }
}
