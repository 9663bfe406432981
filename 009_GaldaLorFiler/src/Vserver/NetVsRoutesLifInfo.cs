/*
 * Groups XmlSerializer message classes for several network calls: a route-to-lif record, get-iter
 * requests for routing-group routes, interfaces and active routes, destroy requests for routes and
 * hosts, and a single port get. Each request derives from NaApi with its reply class as the type
 * argument, and that argument is what pairs a reply with its call. The get-iter requests share one
 * layout: a query template, a desired-attributes template, an optional record cap and a tag. Their
 * replies return an attribute array, a next-tag string and a record count.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Vserver
{
namespace Net
{

	[XmlRoot("net-vs-routes-lif-info")]
	public partial class NetVsRoutesLifInfo : NaSerializable {
		/// <summary>
		/// This is a plain record rather than a request: it derives from NaSerializable instead of
		/// NaApi, so it has no paired reply type.
		/// </summary>
		private string AddressFamilyField;
		private string DestinationField;
		private string GatewayField;
		/// <summary>
		/// Serialized as a lif-names wrapper holding one lif-name element per string. A null array
		/// writes no wrapper, and on reading the property stays null when the wrapper is absent.
		/// </summary>
		private string[] LifNamesField;
		private string VserverField;

		[XmlElement("address-family")]
		public string AddressFamily {
			get {
				return this.AddressFamilyField;
			}
			set {
				this.AddressFamilyField = value;
			}
		}
		
		[XmlElement("destination")]
		public string Destination {
			get {
				return this.DestinationField;
			}
			set {
				this.DestinationField = value;
			}
		}
		
		[XmlElement("gateway")]
		public string Gateway {
			get {
				return this.GatewayField;
			}
			set {
				this.GatewayField = value;
			}
		}
		
		[XmlArrayItem("lif-name")]
		[XmlArray("lif-names")]
		public string[] LifNames {
			get {
				return this.LifNamesField;
			}
			set {
				this.LifNamesField = value;
			}
		}
		
		[XmlElement("vserver")]
		public string Vserver {
			get {
				return this.VserverField;
			}
			set {
				this.VserverField = value;
			}
		}
		
		public NetVsRoutesLifInfo() {
		}
	}

	[XmlRoot("net-routing-group-route-get-iter")]
	public partial class NetRoutingGroupRouteGetIter : NaApi<NetRoutingGroupRouteGetIterResult> {
		/// <summary>
		/// Query and DesiredAttributes are both RoutingGroupRouteInfo objects, written under their
		/// own element names. XmlSerializer leaves either one out of the request when it is null.
		/// </summary>
		private RoutingGroupRouteInfo DesiredAttributesField;
		private Nullable<long> MaxRecordsField;
		/// <summary>
		/// Only the MaxRecords setter raises this flag, so a request that never touches MaxRecords
		/// sends no max-records element.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private RoutingGroupRouteInfo QueryField;
		private string TagField;

		[XmlElement("desired-attributes")]
		public RoutingGroupRouteInfo DesiredAttributes {
			get {
				return this.DesiredAttributesField;
			}
			set {
				this.DesiredAttributesField = value;
			}
		}
		
		[XmlElement("max-records")]
		public Nullable<long> MaxRecords {
			get {
				return this.MaxRecordsField;
			}
			set {
				this.MaxRecordsField = value;
				this.MaxRecordsSpecified = true;
			}
		}
		
		[XmlElement("query")]
		public RoutingGroupRouteInfo Query {
			get {
				return this.QueryField;
			}
			set {
				this.QueryField = value;
			}
		}
		
		[XmlElement("tag")]
		public string Tag {
			get {
				return this.TagField;
			}
			set {
				this.TagField = value;
			}
		}
		
		public NetRoutingGroupRouteGetIter() {
		}
	}

	[XmlRoot("results")]
	public partial class NetRoutingGroupRouteGetIterResult : ApiResult {
		/// <summary>
		/// Every reply class here uses the root name results, so the element name alone cannot pick
		/// the class. The NaApi type argument of the request chooses it.
		/// </summary>
		private RoutingGroupRouteInfo[] AttributesListField;
		private string NextTagField;
		/// <summary>
		/// Unlike MaxRecords in the request, this nullable has no Specified companion. It stays
		/// null when the reply lacks num-records.
		/// </summary>
		private Nullable<long> NumRecordsField;
		
		[XmlArrayItem("routing-group-route-info")]
		[XmlArray("attributes-list")]
		public RoutingGroupRouteInfo[] AttributesList {
			get {
				return this.AttributesListField;
			}
			set {
				this.AttributesListField = value;
			}
		}
		
		[XmlElement("next-tag")]
		public string NextTag {
			get {
				return this.NextTagField;
			}
			set {
				this.NextTagField = value;
			}
		}
		
		[XmlElement("num-records")]
		public Nullable<long> NumRecords {
			get {
				return this.NumRecordsField;
			}
			set {
				this.NumRecordsField = value;
			}
		}
		
		public NetRoutingGroupRouteGetIterResult() {
		}
	}

	[XmlRoot("net-routes-destroy")]
	public partial class NetRoutesDestroy : NaApi<NetRoutesDestroyResult> {
		/// <summary>
		/// Destination and gateway are sent as plain strings, with no format check in this class. A
		/// null value is omitted from the request.
		/// </summary>
		private string DestinationField;
		private string GatewayField;

		[XmlElement("destination")]
		public string Destination {
			get {
				return this.DestinationField;
			}
			set {
				this.DestinationField = value;
			}
		}
		
		[XmlElement("gateway")]
		public string Gateway {
			get {
				return this.GatewayField;
			}
			set {
				this.GatewayField = value;
			}
		}
		
		public NetRoutesDestroy() {
		}
	}

	/// <summary>
	/// Declares no members, so deserializing the reply fills only what ApiResult itself maps.
	/// </summary>
	[XmlRoot("results")]
	public class NetRoutesDestroyResult : ApiResult {
		
		public NetRoutesDestroyResult() {
		}
	}

	[XmlRoot("net-port-get")]
	public partial class NetPortGet : NaApi<NetPortGetResult> {
		/// <summary>
		/// Unlike the get-iter requests, this one has no tag and no max-records. Its reply carries
		/// one NetPortInfo under attributes rather than a list.
		/// </summary>
		private NetPortInfo DesiredAttributesField;
		private string NodeField;
		private string PortField;

		[XmlElement("desired-attributes")]
		public NetPortInfo DesiredAttributes {
			get {
				return this.DesiredAttributesField;
			}
			set {
				this.DesiredAttributesField = value;
			}
		}
		
		[XmlElement("node")]
		public string Node {
			get {
				return this.NodeField;
			}
			set {
				this.NodeField = value;
			}
		}
		
		[XmlElement("port")]
		public string Port {
			get {
				return this.PortField;
			}
			set {
				this.PortField = value;
			}
		}
		
		public NetPortGet() {
		}
	}

	[XmlRoot("results")]
	public partial class NetPortGetResult : ApiResult {
		private NetPortInfo AttributesField;
		
		[XmlElement("attributes")]
		public NetPortInfo Attributes {
			get {
				return this.AttributesField;
			}
			set {
				this.AttributesField = value;
			}
		}
		
		public NetPortGetResult() {
		}
	}

	[XmlRoot("net-interface-get-iter")]
	public partial class NetInterfaceGetIter : NaApi<NetInterfaceGetIterResult> {
		private NetInterfaceInfo DesiredAttributesField;
		private Nullable<long> MaxRecordsField;
		/// <summary>
		/// Example: setting MaxRecords = 50 stores 50 and makes this flag true, so the request
		/// writes max-records with 50. A request built without touching MaxRecords omits the
		/// element.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private NetInterfaceInfo QueryField;
		private string TagField;

		[XmlElement("desired-attributes")]
		public NetInterfaceInfo DesiredAttributes {
			get {
				return this.DesiredAttributesField;
			}
			set {
				this.DesiredAttributesField = value;
			}
		}
		
		[XmlElement("max-records")]
		public Nullable<long> MaxRecords {
			get {
				return this.MaxRecordsField;
			}
			set {
				this.MaxRecordsField = value;
				this.MaxRecordsSpecified = true;
			}
		}
		
		[XmlElement("query")]
		public NetInterfaceInfo Query {
			get {
				return this.QueryField;
			}
			set {
				this.QueryField = value;
			}
		}
		
		[XmlElement("tag")]
		public string Tag {
			get {
				return this.TagField;
			}
			set {
				this.TagField = value;
			}
		}
		
		public NetInterfaceGetIter() {
		}
	}

	[XmlRoot("results")]
	public partial class NetInterfaceGetIterResult : ApiResult {
		/// <summary>
		/// Serialized as an attributes-list wrapper around net-interface-info elements, one element
		/// per array entry.
		/// </summary>
		private NetInterfaceInfo[] AttributesListField;
		private string NextTagField;
		private Nullable<long> NumRecordsField;
		
		[XmlArrayItem("net-interface-info")]
		[XmlArray("attributes-list")]
		public NetInterfaceInfo[] AttributesList {
			get {
				return this.AttributesListField;
			}
			set {
				this.AttributesListField = value;
			}
		}
		
		[XmlElement("next-tag")]
		public string NextTag {
			get {
				return this.NextTagField;
			}
			set {
				this.NextTagField = value;
			}
		}
		
		[XmlElement("num-records")]
		public Nullable<long> NumRecords {
			get {
				return this.NumRecordsField;
			}
			set {
				this.NumRecordsField = value;
			}
		}
		
		public NetInterfaceGetIterResult() {
		}
	}

	[XmlRoot("net-hosts-destroy")]
	public partial class NetHostsDestroy : NaApi<NetHostsDestroyResult> {
		/// <summary>
		/// Holds a single host-ip-address string. The reply type for this request declares no
		/// members.
		/// </summary>
		private string HostIpAddressField;

		[XmlElement("host-ip-address")]
		public string HostIpAddress {
			get {
				return this.HostIpAddressField;
			}
			set {
				this.HostIpAddressField = value;
			}
		}
		
		public NetHostsDestroy() {
		}
	}

	[XmlRoot("results")]
	public class NetHostsDestroyResult : ApiResult {
		
		public NetHostsDestroyResult() {
		}
	}

	[XmlRoot("net-active-routes-get-iter")]
	public partial class NetActiveRoutesGetIter : NaApi<NetActiveRoutesGetIterResult> {
		/// <summary>
		/// Uses the same request layout as the other get-iter classes here, with
		/// NetActiveRoutesInfo as the type of both the query and the desired-attributes template.
		/// </summary>
		private NetActiveRoutesInfo DesiredAttributesField;
		private Nullable<long> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private NetActiveRoutesInfo QueryField;
		private string TagField;

		[XmlElement("desired-attributes")]
		public NetActiveRoutesInfo DesiredAttributes {
			get {
				return this.DesiredAttributesField;
			}
			set {
				this.DesiredAttributesField = value;
			}
		}
		
		[XmlElement("max-records")]
		public Nullable<long> MaxRecords {
			get {
				return this.MaxRecordsField;
			}
			set {
				this.MaxRecordsField = value;
				this.MaxRecordsSpecified = true;
			}
		}
		
		[XmlElement("query")]
		public NetActiveRoutesInfo Query {
			get {
				return this.QueryField;
			}
			set {
				this.QueryField = value;
			}
		}
		
		[XmlElement("tag")]
		public string Tag {
			get {
				return this.TagField;
			}
			set {
				this.TagField = value;
			}
		}
		
		public NetActiveRoutesGetIter() {
		}
	}

	[XmlRoot("results")]
	public partial class NetActiveRoutesGetIterResult : ApiResult {
		private NetActiveRoutesInfo[] AttributesListField;
		private string NextTagField;
		/// <summary>
		/// The items of attributes-list are read from net-active-routes-info elements. NextTag and
		/// NumRecords are left null when the reply omits them.
		/// </summary>
		private Nullable<long> NumRecordsField;
		
		[XmlArrayItem("net-active-routes-info")]
		[XmlArray("attributes-list")]
		public NetActiveRoutesInfo[] AttributesList {
			get {
				return this.AttributesListField;
			}
			set {
				this.AttributesListField = value;
			}
		}
		
		[XmlElement("next-tag")]
		public string NextTag {
			get {
				return this.NextTagField;
			}
			set {
				this.NextTagField = value;
			}
		}
		
		[XmlElement("num-records")]
		public Nullable<long> NumRecords {
			get {
				return this.NumRecordsField;
			}
			set {
				this.NumRecordsField = value;
			}
		}
		
		public NetActiveRoutesGetIterResult() {
		}
	}
}
}
