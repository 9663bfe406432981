/*
 * Builds a sis-start request, paired with SisStartResult as its reply type. Path and QosPolicy are
 * plain strings, written when non-null. Each of the six boolean options sits behind a private
 * nullable field and an XmlIgnore'd Specified flag. XmlSerializer writes an option only while its
 * flag is true, and every option setter turns the flag on, so a fresh instance sends only the
 * strings until options are assigned.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Sis
{
    [XmlRoot(Namespace="", IsNullable=false, ElementName="sis-start")]
    [Serializable()]
    public class SisStart : GaldaLor.NaApi<GaldaLor.Filer.Sis.SisStartResult>
    {
        /// <summary>
        /// Defaults to false, so build-metadata is omitted until BuildMetadata is assigned; when
        /// XML is read, the flag is raised if the element appears.
        /// </summary>
        [XmlIgnore()]
        public bool BuildMetadataSpecified { get; set; }

        private bool? _buildMetadata;

        [XmlElement("build-metadata")]
        public bool? BuildMetadata
        {
            get { return _buildMetadata; }
            // The flag is raised even when null is assigned, so clearing the option also means
            // setting BuildMetadataSpecified back to false.
            set { _buildMetadata = value; BuildMetadataSpecified = true; }
        }

        [XmlIgnore()]
        public bool DeleteCheckpointSpecified { get; set; }

        private bool? _deleteCheckpoint;

        [XmlElement("delete-checkpoint")]
        public bool? DeleteCheckpoint
        {
            get { return _deleteCheckpoint; }
            set { _deleteCheckpoint = value; DeleteCheckpointSpecified = true; }
        }

        [XmlElement("path")]
        public string Path { get; set; }

        [XmlElement("qos-policy")]
        public string QosPolicy { get; set; }

        [XmlIgnore()]
        public bool QueueOperationSpecified { get; set; }

        private bool? _queueOperation;

        [XmlElement("queue-operation")]
        public bool? QueueOperation
        {
            get { return _queueOperation; }
            set { _queueOperation = value; QueueOperationSpecified = true; }
        }

        [XmlIgnore()]
        public bool RestartCheckpointSpecified { get; set; }

        private bool? _restartCheckpoint;

        [XmlElement("restart-checkpoint")]
        public bool? RestartCheckpoint
        {
            get { return _restartCheckpoint; }
            set { _restartCheckpoint = value; RestartCheckpointSpecified = true; }
        }

        [XmlIgnore()]
        public bool ScanSpecified { get; set; }

        private bool? _scan;

        [XmlElement("scan")]
        public bool? Scan
        {
            get { return _scan; }
            set { _scan = value; ScanSpecified = true; }
        }

        [XmlIgnore()]
        public bool ScanAllSpecified { get; set; }

        private bool? _scanAll;

        [XmlElement("scan-all")]
        public bool? ScanAll
        {
            get { return _scanAll; }
            set { _scanAll = value; ScanAllSpecified = true; }
        }
    }
}
