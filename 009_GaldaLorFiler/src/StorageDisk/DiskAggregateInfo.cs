/*
 * Serializable record of a disk's place within an aggregate, read from disk-aggregate-info and
 * nested in DiskRaidInfo. Six plain strings name the aggregate, plex, raid group, checksum type
 * and copy destination. Seven boolean states and three percentage counters each use a private
 * nullable field, a public nullable property and an XmlIgnore'd Specified flag. Every setter
 * raises its flag, and XmlSerializer writes the element only while that flag is true.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.StorageDisk
{
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "disk-aggregate-info")]
    [Serializable]
    public class DiskAggregateInfo : GaldaLor.NaSerializable
    {
        [XmlElement("aggregate-name")]
        public string AggregateName { get; set; }

        [XmlElement("checksum-type")]
        public string ChecksumType { get; set; }

        [XmlElement("copy-destination-cluster-name")]
        public string CopyDestinationClusterName { get; set; }

        [XmlElement("copy-destination-name")]
        public string CopyDestinationName { get; set; }

        /// <summary>
        /// When XML is read, this is raised once copy-percent-complete appears, so false means the
        /// reply did not carry the value, not that the copy stands at zero.
        /// </summary>
        [XmlIgnore()]
        public bool CopyPercentCompleteSpecified { get; set; }

        /// <summary>
        /// Backing field for CopyPercentComplete; assign through the property so the Specified flag
        /// stays in step with the value.
        /// </summary>
        private int? _copyPercentComplete;

        [XmlElement("copy-percent-complete")]
        public int? CopyPercentComplete
        {
            get { return _copyPercentComplete; }
            // The value is stored as given with no 0 to 100 range check, and the flag is raised
            // even when null is assigned.
            set { _copyPercentComplete = value; CopyPercentCompleteSpecified = true; }
        }

        /// <summary>
        /// Each Is flag below follows the same rule: a null value with its flag false means the
        /// state was not reported, which is different from a reported false.
        /// </summary>
        [XmlIgnore()]
        public bool IsMediaScrubbingSpecified { get; set; }

        private bool? _isMediaScrubbing;

        [XmlElement("is-media-scrubbing")]
        public bool? IsMediaScrubbing
        {
            get { return _isMediaScrubbing; }
            set { _isMediaScrubbing = value; IsMediaScrubbingSpecified = true; }
        }

        [XmlIgnore()]
        public bool IsOfflineSpecified { get; set; }

        private bool? _isOffline;

        [XmlElement("is-offline")]
        public bool? IsOffline
        {
            get { return _isOffline; }
            set { _isOffline = value; IsOfflineSpecified = true; }
        }

        [XmlIgnore()]
        public bool IsPrefailedSpecified { get; set; }

        private bool? _isPrefailed;

        [XmlElement("is-prefailed")]
        public bool? IsPrefailed
        {
            get { return _isPrefailed; }
            set { _isPrefailed = value; IsPrefailedSpecified = true; }
        }

        [XmlIgnore()]
        public bool IsReconstructingSpecified { get; set; }

        private bool? _isReconstructing;

        [XmlElement("is-reconstructing")]
        public bool? IsReconstructing
        {
            get { return _isReconstructing; }
            set { _isReconstructing = value; IsReconstructingSpecified = true; }
        }

        [XmlIgnore()]
        public bool IsReplacingSpecified { get; set; }

        private bool? _isReplacing;

        [XmlElement("is-replacing")]
        public bool? IsReplacing
        {
            get { return _isReplacing; }
            set { _isReplacing = value; IsReplacingSpecified = true; }
        }

        /// <summary>
        /// IsZeroed and IsZeroing are separate elements, and nothing in this class ties their
        /// values to each other.
        /// </summary>
        [XmlIgnore()]
        public bool IsZeroedSpecified { get; set; }

        private bool? _isZeroed;

        [XmlElement("is-zeroed")]
        public bool? IsZeroed
        {
            get { return _isZeroed; }
            set { _isZeroed = value; IsZeroedSpecified = true; }
        }

        [XmlIgnore()]
        public bool IsZeroingSpecified { get; set; }

        private bool? _isZeroing;

        [XmlElement("is-zeroing")]
        public bool? IsZeroing
        {
            get { return _isZeroing; }
            set { _isZeroing = value; IsZeroingSpecified = true; }
        }

        [XmlElement("plex-name")]
        public string PlexName { get; set; }

        [XmlElement("raid-group-name")]
        public string RaidGroupName { get; set; }

        /// <summary>
        /// Linked to IsReconstructing by name only; the class does not check that a percentage is
        /// present when that state is true.
        /// </summary>
        [XmlIgnore()]
        public bool ReconstructPercentCompleteSpecified { get; set; }

        private int? _reconstructPercentComplete;

        [XmlElement("reconstruct-percent-complete")]
        public int? ReconstructPercentComplete
        {
            get { return _reconstructPercentComplete; }
            set { _reconstructPercentComplete = value; ReconstructPercentCompleteSpecified = true; }
        }

        /// <summary>
        /// Written only while ZeroingPercentCompleteSpecified is true, so code building this object
        /// must assign the property rather than the field for the value to appear.
        /// </summary>
        [XmlIgnore()]
        public bool ZeroingPercentCompleteSpecified { get; set; }

        private int? _zeroingPercentComplete;

        [XmlElement("zeroing-percent-complete")]
        public int? ZeroingPercentComplete
        {
            get { return _zeroingPercentComplete; }
            set { _zeroingPercentComplete = value; ZeroingPercentCompleteSpecified = true; }
        }
    }
}
