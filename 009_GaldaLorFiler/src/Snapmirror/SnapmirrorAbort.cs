/*
 * Request serialized as snapmirror-abort for one destination-location, with an optional
 * clear-checkpoint flag; the reply type is SnapmirrorAbortResult.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapmirror
{
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "snapmirror-abort")]
    [Serializable]
    public class SnapmirrorAbort : GaldaLor.NaApi<GaldaLor.Filer.Snapmirror.SnapmirrorAbortResult>
    {
        /// <summary>
        /// clear-checkpoint is written only while this is true, and the ClearCheckpoint setter
        /// raises it even when null is assigned.
        /// </summary>
        [XmlIgnore()]
        public bool ClearCheckpointSpecified { get; set; }

        private bool? _clearCheckpoint;

        [XmlElement("clear-checkpoint")]
        public bool? ClearCheckpoint
        {
            get { return _clearCheckpoint; }
            set { _clearCheckpoint = value; ClearCheckpointSpecified = true; }
        }

        [XmlElement("destination-location")]
        public string DestinationLocation { get; set; }
    }
}
