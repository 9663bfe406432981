using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Ses {
    /// <summary>
    /// Shelf Bay Information
    /// </summary>
    [XmlRoot("shelf-bay-port-info")]
    public class ShelfBayPortInfo : NaSerializable {
        /// <summary>
        /// Shelf bay number
        /// </summary>
        [XmlElement("bay-no")]
        public int? BayNo { get { return _bayNo; } set { _bayNo = value; _bayNoSpecified = true; } }
        /// <summary>
        /// Null rather than 0 when the response omits bay-no, so an absent bay number can be told
        /// apart from bay 0.
        /// </summary>
        private int? _bayNo;
        /// <summary>
        /// Marked on every assignment, including null and including each setter call made while the
        /// response is read.
        /// </summary>
        private bool _bayNoSpecified;

        /// <summary>
        /// Physical disk name
        /// </summary>
        [XmlElement("disk-name")]
        public string DiskName { get; set; }

        /// <summary>
        /// Disk-uid (C.S.V.A.LUN.PATH in ASCII format) of the drive in the slot
        /// </summary>
        [XmlElement("disk-uid")]
        public string DiskUid { get; set; }

        /// <summary>
        /// Port name (A/B)
        /// </summary>
        [XmlElement("port-designator")]
        public string PortDesignator { get; set; }

        /// <summary>
        /// Port State (Online/Offline). The port state for a particular port indicates if the port is online or offline. This
        ///  state is independent of the overall state of the drive and takes into account disabled ports
        /// </summary>
        [XmlElement("port-state")]
        public string PortState { get; set; }
    }
}
