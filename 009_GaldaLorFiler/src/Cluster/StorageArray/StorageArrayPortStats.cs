/*
 * Holds one set of per-port counters for a storage array, read from and written to a
 * "storage-array-port-stats" element through the XmlSerializer attributes on the class and its
 * properties. Each public property wraps one private field, and the XmlElement name on it, not the
 * C# name, is what must match the element in the XML. No member validates, converts or derives
 * anything, so values leave exactly as they were stored. Every numeric member is nullable, so an
 * element absent from the input leaves its property null rather than zero, and callers must test
 * HasValue before doing arithmetic.
 */
using System;

namespace GaldaLor.Filer.Cluster.StorageArray
{
    /// <summary>
    ///<para></para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("storage-array-port-stats")]
    public partial class StorageArrayPortStats : NaSerializable
    {
        /// <summary>
        /// The average, queue-depth, pending and waiting counters are 64-bit longs, so a count too
        /// large for an int still fits. No field has an initializer, so each one starts as null.
        /// </summary>
        private global::System.Nullable<long> AverageDynamicQueueDepthField;
        private global::System.Nullable<long> AverageLatencyPerIopField;
        private global::System.Nullable<long> AveragePendingField;
        private global::System.Nullable<long> AverageWaitingField;
        private global::System.Nullable<long> DynamicQueueDepthField;
        /// <summary>
        /// InitiatorPort and Node are plain text identifiers, and a null string is left out of the
        /// element when the object is serialized.
        /// </summary>
        private string InitiatorPortField;
        private global::System.Nullable<long> MaxPendingField;
        private global::System.Nullable<long> MaxWaitingField;
        private string NodeField;
        /// <summary>
        /// PathLinkErrors is another long counter, and this class never increments or resets it.
        /// </summary>
        private global::System.Nullable<long> PathLinkErrorsField;
        /// <summary>
        /// The two percentage fields are int, not long, and nothing clamps them, so a value outside
        /// 0 to 100 is stored as given.
        /// </summary>
        private global::System.Nullable<int> PercentBusyField;
        private global::System.Nullable<int> PercentWaitingField;
        /// <summary>
        /// The three target fields use decimal, so a fractional rate such as 0.1 survives a read
        /// and write without binary floating-point rounding.
        /// </summary>
        private global::System.Nullable<decimal> TargetIoKbpsField;
        private global::System.Nullable<decimal> TargetIopsField;
        private global::System.Nullable<decimal> TargetLunInUseCountField;
        /// <summary>
        ///<para></para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("average-dynamic-queue-depth")]
        public global::System.Nullable<long> AverageDynamicQueueDepth
        {
            get
            {
                // Returns the raw nullable value, where null means the element was missing or
                // never set, which is not the same as a reported 0.
                return this.AverageDynamicQueueDepthField;
            }
            set
            {
                // Stores the value as given, with no sign or range check, so a negative depth is
                // kept.
                this.AverageDynamicQueueDepthField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("average-latency-per-iop")]
        public global::System.Nullable<long> AverageLatencyPerIop
        {
            get
            {
                return this.AverageLatencyPerIopField;
            }
            set
            {
                this.AverageLatencyPerIopField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("average-pending")]
        public global::System.Nullable<long> AveragePending
        {
            get
            {
                return this.AveragePendingField;
            }
            set
            {
                this.AveragePendingField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("average-waiting")]
        public global::System.Nullable<long> AverageWaiting
        {
            get
            {
                return this.AverageWaitingField;
            }
            set
            {
                this.AverageWaitingField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("dynamic-queue-depth")]
        public global::System.Nullable<long> DynamicQueueDepth
        {
            get
            {
                return this.DynamicQueueDepthField;
            }
            set
            {
                this.DynamicQueueDepthField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("initiator-port")]
        public string InitiatorPort
        {
            get
            {
                // Returns the port identifier text unchanged, and it may be null.
                return this.InitiatorPortField;
            }
            set
            {
                this.InitiatorPortField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("max-pending")]
        public global::System.Nullable<long> MaxPending
        {
            get
            {
                return this.MaxPendingField;
            }
            set
            {
                this.MaxPendingField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("max-waiting")]
        public global::System.Nullable<long> MaxWaiting
        {
            get
            {
                return this.MaxWaitingField;
            }
            set
            {
                this.MaxWaitingField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node
        {
            get
            {
                return this.NodeField;
            }
            set
            {
                this.NodeField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("path-link-errors")]
        public global::System.Nullable<long> PathLinkErrors
        {
            get
            {
                // Returns whatever error count was last set or read, with nothing accumulated
                // across calls.
                return this.PathLinkErrorsField;
            }
            set
            {
                this.PathLinkErrorsField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: int, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("percent-busy")]
        public global::System.Nullable<int> PercentBusy
        {
            get
            {
                // Callers that average or compare busy percentages must skip null entries, since a
                // missing reading is null and not 0.
                return this.PercentBusyField;
            }
            set
            {
                this.PercentBusyField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: int, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("percent-waiting")]
        public global::System.Nullable<int> PercentWaiting
        {
            get
            {
                return this.PercentWaitingField;
            }
            set
            {
                this.PercentWaitingField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: decimal, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("target-io-kbps")]
        public global::System.Nullable<decimal> TargetIoKbps
        {
            get
            {
                return this.TargetIoKbpsField;
            }
            set
            {
                this.TargetIoKbpsField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: decimal, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("target-iops")]
        public global::System.Nullable<decimal> TargetIops
        {
            get
            {
                return this.TargetIopsField;
            }
            set
            {
                this.TargetIopsField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: decimal, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("target-lun-in-use-count")]
        public global::System.Nullable<decimal> TargetLunInUseCount
        {
            get
            {
                // The count of LUNs in use is held as a decimal rather than a whole-number type,
                // so any fractional digits in the XML are accepted and kept.
                return this.TargetLunInUseCountField;
            }
            set
            {
                // Like every other setter in the class, this one only assigns its field and
                // recalculates no other property.
                this.TargetLunInUseCountField = value;
            }
        }
    }
}
