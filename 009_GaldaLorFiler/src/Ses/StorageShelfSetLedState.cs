/*
 * Request serialized as a storage-shelf-set-led-state element, answered by
 * StorageShelfSetLedStateResult. The two strings are written whenever they are non-null. Each of
 * the five numeric or boolean fields has a companion Specified flag, and XmlSerializer checks that
 * flag before writing the field. Every setter raises its own flag, so only the options a caller
 * assigns are sent.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Ses
{
    [XmlRoot(Namespace="", IsNullable=false, ElementName="storage-shelf-set-led-state")]
    [Serializable()]
    public class StorageShelfSetLedState : GaldaLor.NaApi<GaldaLor.Filer.Ses.StorageShelfSetLedStateResult>
    {
        [XmlElement("action")]
        public string Action { get; set; }

        [XmlElement("channel-name")]
        public string ChannelName { get; set; }

        /// <summary>
        /// While this stays false, duration is left out of the XML; the Duration setter raises it,
        /// and so does reading XML that contains the element.
        /// </summary>
        [XmlIgnore()]
        public bool DurationSpecified { get; set; }

        private long? _duration;

        [XmlElement("duration")]
        public long? Duration
        {
            get { return _duration; }
            // Assigning null still marks the field as specified, so dropping it again means
            // resetting DurationSpecified by hand.
            set { _duration = value; DurationSpecified = true; }
        }

        [XmlIgnore()]
        public bool IdentifySpecified { get; set; }

        private bool? _identify;

        [XmlElement("identify")]
        public bool? Identify
        {
            get { return _identify; }
            set { _identify = value; IdentifySpecified = true; }
        }

        [XmlIgnore()]
        public bool LunSpecified { get; set; }

        private int? _lun;

        [XmlElement("lun")]
        public int? Lun
        {
            get { return _lun; }
            set { _lun = value; LunSpecified = true; }
        }

        [XmlIgnore()]
        public bool ShelfBaySpecified { get; set; }

        private int? _shelfBay;

        [XmlElement("shelf-bay")]
        public int? ShelfBay
        {
            get { return _shelfBay; }
            set { _shelfBay = value; ShelfBaySpecified = true; }
        }

        [XmlIgnore()]
        public bool ShelfIdSpecified { get; set; }

        private int? _shelfId;

        [XmlElement("shelf-id")]
        public int? ShelfId
        {
            get { return _shelfId; }
            set { _shelfId = value; ShelfIdSpecified = true; }
        }
    }
}
