/*
 * Holds one route record mapped to the net-active-routes-info element and derives from
 * NaSerializable so the XmlSerializer can read or write it. Nine properties are plain strings. On
 * output they are omitted when null, and on input they stay null when their element is absent. The
 * four counters lookup-count, metric, path-mtu and reference-count are nullable longs. Each
 * counter is paired with a public Specified flag that decides whether its element is emitted.
 * Every counter setter raises its flag, so a record filled by deserialization or by code reports
 * those counters as present.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Net
{
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("net-active-routes-info")]
    public partial class NetActiveRoutesInfo : GaldaLor.NaSerializable
    {
        private string AddressTypeField;
        private string DestinationField;
        private string FlagsField;
        private string GatewayField;
        private string InterfaceField;
        /// <summary>
        /// Nullable long, so values above int.MaxValue still fit. Null means the count was never
        /// read or never set, which is distinct from a count of zero.
        /// </summary>
        private long? LookupCountField;
        /// <summary>
        /// Serializer switch for lookup-count. When it is false the element is skipped even if
        /// LookupCountField holds a number, and the LookupCount setter sets it to true.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LookupCountSpecified;
        private long? MetricField;
        /// <summary>
        /// Same rule for metric. Because the flag is a public field, code can assign Metric and
        /// then set this back to false to keep the value locally without sending it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MetricSpecified;
        private string NodeNameField;
        private long? PathMtuField;
        /// <summary>
        /// Flag for path-mtu. Assigning PathMtu = 1500 makes the serializer write
        /// &lt;path-mtu&gt;1500&lt;/path-mtu&gt;, and assigning null still sets the flag to true.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PathMtuSpecified;
        private long? ReferenceCountField;
        /// <summary>
        /// Flag for reference-count, raised by the ReferenceCount setter and otherwise changed only
        /// by direct assignment.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReferenceCountSpecified;
        private string RouteInterfaceAddressField;
        private string SubnetGroupField;
        private string VserverField;
        /// <summary>
        /// Strings such as address-type are stored verbatim. These accessors do no parsing or
        /// validation, so whatever text the element holds is kept as is.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("address-type")]
        public string AddressType
        {
            get
            {
                return this.AddressTypeField;
            }
            set
            {
                this.AddressTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("destination")]
        public string Destination
        {
            get
            {
                return this.DestinationField;
            }
            set
            {
                this.DestinationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("flags")]
        public string Flags
        {
            get
            {
                return this.FlagsField;
            }
            set
            {
                this.FlagsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("gateway")]
        public string Gateway
        {
            get
            {
                return this.GatewayField;
            }
            set
            {
                this.GatewayField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("interface")]
        public string Interface
        {
            get
            {
                return this.InterfaceField;
            }
            set
            {
                this.InterfaceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("lookup-count")]
        public long? LookupCount
        {
            get
            {
                return this.LookupCountField;
            }
            set
            {
                this.LookupCountField = value;
                // Because the flag is raised inside the setter, deserialization also leaves it
                // true when lookup-count appears, since the serializer goes through this setter.
                this.LookupCountSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("metric")]
        public long? Metric
        {
            get
            {
                return this.MetricField;
            }
            set
            {
                this.MetricField = value;
                this.MetricSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("node-name")]
        public string NodeName
        {
            get
            {
                return this.NodeNameField;
            }
            set
            {
                this.NodeNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("path-mtu")]
        public long? PathMtu
        {
            get
            {
                return this.PathMtuField;
            }
            set
            {
                this.PathMtuField = value;
                this.PathMtuSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("reference-count")]
        public long? ReferenceCount
        {
            get
            {
                return this.ReferenceCountField;
            }
            set
            {
                this.ReferenceCountField = value;
                this.ReferenceCountSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("route-interface-address")]
        public string RouteInterfaceAddress
        {
            get
            {
                return this.RouteInterfaceAddressField;
            }
            set
            {
                this.RouteInterfaceAddressField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("subnet-group")]
        public string SubnetGroup
        {
            get
            {
                return this.SubnetGroupField;
            }
            set
            {
                this.SubnetGroupField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver
        {
            get
            {
                return this.VserverField;
            }
            set
            {
                this.VserverField = value;
            }
        }
    }
}
