/*
 * Data record holding four counter totals from a tcp-flowcontrol-stats-info element, two for
 * receive and two for transmit. All four are long? without Specified flags, so a missing element
 * leaves its property null, and callers must check HasValue before summing or comparing totals.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Nfs
{
    [XmlRoot("tcp-flowcontrol-stats-info", Namespace = "")]
    public partial class TcpFlowcontrolStatsInfo : NaSerializable
    {
        private long? ReceiveOutTotalField;
        private long? ReceiveTotalField;
        private long? TransmitOutTotalField;
        private long? TransmitTotalField;
        [XmlElement("receive-out-total", Namespace = "")]
        public long? ReceiveOutTotal
        {
            get { return ReceiveOutTotalField; }
            set { ReceiveOutTotalField = value;  }
        }
        [XmlElement("receive-total", Namespace = "")]
        public long? ReceiveTotal
        {
            get { return ReceiveTotalField; }
            set { ReceiveTotalField = value;  }
        }
        [XmlElement("transmit-out-total", Namespace = "")]
        public long? TransmitOutTotal
        {
            get { return TransmitOutTotalField; }
            set { TransmitOutTotalField = value;  }
        }
        [XmlElement("transmit-total", Namespace = "")]
        public long? TransmitTotal
        {
            get { return TransmitTotalField; }
            set { TransmitTotalField = value;  }
        }
    }
}
