/*
 * Describes one network route as a net-active-routes-info XML record for XmlSerializer. Strings
 * map to elements that are written only when non-null. Each nullable long count has an ignored
 * Specified flag, so an unset number writes no element at all. The only logic is in those flag
 * accessors.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Net {
    [XmlRoot("net-active-routes-info")]
    public class NetActiveRoutesInfo : NaSerializable {
        [XmlElement("address-type")]
        public string AddressType { get; set; }

        [XmlElement("destination")]
        public string Destination { get; set; }

        [XmlElement("flags")]
        public string Flags { get; set; }

        [XmlElement("gateway")]
        public string Gateway { get; set; }

        [XmlElement("interface")]
        public string Interface { get; set; }

        [XmlElement("lookup-count")]
        public Nullable<long> LookupCount { get; set; }

        /// <summary>
        /// XmlSerializer finds this property by its name. When it is false, lookup-count is left
        /// out of the output. When a document containing that element is read, it is set to true.
        /// </summary>
        [XmlIgnore]
        public bool LookupCountSpecified {
            get { return LookupCount != null; }
            // Setting this true keeps an existing value, or fills in 0 when the value is null.
            // Setting it false clears the value. For example, LookupCount 5 with the flag set
            // false becomes null, and the element is dropped.
            set { LookupCount = value ? LookupCount ?? default(long) : (long?)null; }
        }

        [XmlElement("metric")]
        public Nullable<long> Metric { get; set; }

        [XmlIgnore]
        public bool MetricSpecified {
            get { return Metric != null; }
            set { Metric = value ? Metric ?? default(long) : (long?)null; }
        }

        [XmlElement("node-name")]
        public string NodeName { get; set; }

        [XmlElement("path-mtu")]
        public Nullable<long> PathMtu { get; set; }

        [XmlIgnore]
        public bool PathMtuSpecified {
            get { return PathMtu != null; }
            set { PathMtu = value ? PathMtu ?? default(long) : (long?)null; }
        }

        [XmlElement("reference-count")]
        public Nullable<long> ReferenceCount { get; set; }

        [XmlIgnore]
        public bool ReferenceCountSpecified {
            get { return ReferenceCount != null; }
            set { ReferenceCount = value ? ReferenceCount ?? default(long) : (long?)null; }
        }

        [XmlElement("route-interface-address")]
        public string RouteInterfaceAddress { get; set; }

        [XmlElement("subnet-group")]
        public string SubnetGroup { get; set; }

        [XmlElement("vserver")]
        public string Vserver { get; set; }
    }
}
