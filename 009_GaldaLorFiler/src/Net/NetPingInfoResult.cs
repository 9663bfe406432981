/*
 * Reply to a network ping, holding packets transmitted and received and the minimum, mean and
 * maximum round-trip times. All five are nullable ints, each paired with a Specified flag.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Net
{
    [XmlRoot("results")]
    public partial class NetPingInfoResult : ApiResult
    {
        /// <summary>
        /// A null count means the element was absent, which differs from zero received. Loss is not
        /// computed here; for example, 4 transmitted and 3 received must be subtracted by the
        /// caller to find 1 lost.
        /// </summary>
        private Nullable<int> PacketsReceivedField;
        /// <summary>
        /// Each flag is set by its property's setter, even for null, and by the serializer when the
        /// element is read. While a flag is false, its element is left out when the object is
        /// written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PacketsReceivedSpecified;
        private Nullable<int> PacketsTransmittedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PacketsTransmittedSpecified;
        /// <summary>
        /// Round-trip times are stored as whole ints with no unit conversion. Nothing checks that
        /// minimum, mean and maximum are in order.
        /// </summary>
        private Nullable<int> RoundTripMaximumTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RoundTripMaximumTimeSpecified;
        private Nullable<int> RoundTripMeanTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RoundTripMeanTimeSpecified;
        private Nullable<int> RoundTripMinimumTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RoundTripMinimumTimeSpecified;
        /// <summary>
        /// XmlElementAttribute is the same attribute as XmlElement, written out with its full name.
        /// </summary>
        [XmlElementAttribute("packets-received")]
        public Nullable<int> PacketsReceived
        {
            get { return this.PacketsReceivedField; }
            set { this.PacketsReceivedField = value; PacketsReceivedSpecified = true;}
        }

        [XmlElementAttribute("packets-transmitted")]
        public Nullable<int> PacketsTransmitted
        {
            get { return this.PacketsTransmittedField; }
            set { this.PacketsTransmittedField = value; PacketsTransmittedSpecified = true;}
        }

        [XmlElementAttribute("round-trip-maximum-time")]
        public Nullable<int> RoundTripMaximumTime
        {
            get { return this.RoundTripMaximumTimeField; }
            set { this.RoundTripMaximumTimeField = value; RoundTripMaximumTimeSpecified = true;}
        }

        [XmlElementAttribute("round-trip-mean-time")]
        public Nullable<int> RoundTripMeanTime
        {
            get { return this.RoundTripMeanTimeField; }
            set { this.RoundTripMeanTimeField = value; RoundTripMeanTimeSpecified = true;}
        }

        [XmlElementAttribute("round-trip-minimum-time")]
        public Nullable<int> RoundTripMinimumTime
        {
            get { return this.RoundTripMinimumTimeField; }
            set { this.RoundTripMinimumTimeField = value; RoundTripMinimumTimeSpecified = true;}
        }
    }
}
