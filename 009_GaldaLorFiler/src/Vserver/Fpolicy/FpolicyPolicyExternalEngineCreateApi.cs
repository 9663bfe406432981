/*
 * Request and result pair for creating an fpolicy external engine, with the response returning the
 * record as FpolicyExternalEngineInfo. Most numeric members (keep-alive interval, retries, request
 * limits, buffer sizes, timeouts and status interval) are nullable longs, each paired with a
 * Specified flag that its setter raises, so a request built with only a few setters called sends
 * only those elements. Two members break this pattern: port-number is a nullable int with no flag,
 * and session-timeout is a plain long. Server lists are wrapped arrays of ip-address strings, and
 * certificate and ssl settings are plain strings omitted when null.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Vserver.Fpolicy
{
	[XmlRoot("fpolicy-policy-external-engine-create")]
	public partial class FpolicyPolicyExternalEngineCreate : NaApi<FpolicyPolicyExternalEngineCreateResult>
	{
		/// <summary>
		/// The three certificate strings are independent members; nothing here checks them against
		/// ssl-option or each other.
		/// </summary>
		private string CertificateCaField;
		private string CertificateCommonNameField;
		private string CertificateSerialField;
		private string EngineNameField;
		private string ExternEngineTypeField;
		private Nullable<long> KeepAliveIntervalField;
		/// <summary>
		/// As with each Specified flag in this class, XmlIgnore keeps the flag out of the XML while
		/// XmlSerializer still consults it when writing keep-alive-interval.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool KeepAliveIntervalSpecified;
		private Nullable<long> MaxConnectionRetriesField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxConnectionRetriesSpecified;
		private Nullable<long> MaxServerRequestsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxServerRequestsSpecified;
		/// <summary>
		/// Nullable int with no Specified flag: the setter only stores the value, so emission
		/// depends on the value alone.
		/// </summary>
		private Nullable<int> PortNumberField;
		/// <summary>
		/// primary-servers and secondary-servers share the ip-address item name but sit in separate
		/// wrappers; a null array writes no wrapper at all.
		/// </summary>
		private string[] PrimaryServersField;
		private Nullable<long> RecvBufferSizeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RecvBufferSizeSpecified;
		private Nullable<long> RequestAbortTimeoutField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RequestAbortTimeoutSpecified;
		private Nullable<long> RequestCancelTimeoutField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RequestCancelTimeoutSpecified;
		/// <summary>
		/// Set through its setter to include return-record; a returned record deserializes into the
		/// result's Result member.
		/// </summary>
		private Nullable<bool> ReturnRecordField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
		private string[] SecondaryServersField;
		private Nullable<long> SendBufferSizeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SendBufferSizeSpecified;
		private Nullable<long> ServerProgressTimeoutField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ServerProgressTimeoutSpecified;
		/// <summary>
		/// A plain long, neither nullable nor flagged, so XmlSerializer writes session-timeout on
		/// every request; an untouched object sends 0, and setting 0 explicitly cannot be told
		/// apart from leaving it unset.
		/// </summary>
		private long SessionTimeoutField;
		/// <summary>
		/// Kept as a string, so any text is passed into the element without validation here.
		/// </summary>
		private string SslOptionField;
		private Nullable<long> StatusRequestIntervalField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StatusRequestIntervalSpecified;
		[XmlElement("certificate-ca")]
		public string CertificateCa 
		{
			get { return CertificateCaField; }
			set { CertificateCaField = value; }
		}
		
		[XmlElement("certificate-common-name")]
		public string CertificateCommonName 
		{
			get { return CertificateCommonNameField; }
			set { CertificateCommonNameField = value; }
		}
		
		[XmlElement("certificate-serial")]
		public string CertificateSerial 
		{
			get { return CertificateSerialField; }
			set { CertificateSerialField = value; }
		}
		
		[XmlElement("engine-name")]
		public string EngineName 
		{
			get { return EngineNameField; }
			set { EngineNameField = value; }
		}
		
		[XmlElement("extern-engine-type")]
		public string ExternEngineType 
		{
			get { return ExternEngineTypeField; }
			set { ExternEngineTypeField = value; }
		}
		
		[XmlElement("keep-alive-interval")]
		public Nullable<long> KeepAliveInterval 
		{
			get { return KeepAliveIntervalField; }
			// Raises the flag on every assignment, including null; nothing in this class lowers
			// it, so KeepAliveIntervalSpecified must be set false directly to drop the element
			// again.
			set { KeepAliveIntervalField = value; KeepAliveIntervalSpecified = true; }
		}
		
		[XmlElement("max-connection-retries")]
		public Nullable<long> MaxConnectionRetries 
		{
			get { return MaxConnectionRetriesField; }
			set { MaxConnectionRetriesField = value; MaxConnectionRetriesSpecified = true; }
		}
		
		[XmlElement("max-server-requests")]
		public Nullable<long> MaxServerRequests 
		{
			get { return MaxServerRequestsField; }
			set { MaxServerRequestsField = value; MaxServerRequestsSpecified = true; }
		}
		
		[XmlElement("port-number")]
		public Nullable<int> PortNumber 
		{
			get { return PortNumberField; }
			set { PortNumberField = value; }
		}
		
		[XmlArray("primary-servers")]
		[XmlArrayItem("ip-address")]
		public string[] PrimaryServers 
		{
			get { return PrimaryServersField; }
			set { PrimaryServersField = value; }
		}
		
		[XmlElement("recv-buffer-size")]
		public Nullable<long> RecvBufferSize 
		{
			get { return RecvBufferSizeField; }
			set { RecvBufferSizeField = value; RecvBufferSizeSpecified = true; }
		}
		
		[XmlElement("request-abort-timeout")]
		public Nullable<long> RequestAbortTimeout 
		{
			get { return RequestAbortTimeoutField; }
			set { RequestAbortTimeoutField = value; RequestAbortTimeoutSpecified = true; }
		}
		
		[XmlElement("request-cancel-timeout")]
		public Nullable<long> RequestCancelTimeout 
		{
			get { return RequestCancelTimeoutField; }
			set { RequestCancelTimeoutField = value; RequestCancelTimeoutSpecified = true; }
		}
		
		[XmlElement("return-record")]
		public Nullable<bool> ReturnRecord 
		{
			get { return ReturnRecordField; }
			set { ReturnRecordField = value; ReturnRecordSpecified = true; }
		}
		
		[XmlArray("secondary-servers")]
		[XmlArrayItem("ip-address")]
		public string[] SecondaryServers 
		{
			get { return SecondaryServersField; }
			set { SecondaryServersField = value; }
		}
		
		[XmlElement("send-buffer-size")]
		public Nullable<long> SendBufferSize 
		{
			get { return SendBufferSizeField; }
			set { SendBufferSizeField = value; SendBufferSizeSpecified = true; }
		}
		
		[XmlElement("server-progress-timeout")]
		public Nullable<long> ServerProgressTimeout 
		{
			get { return ServerProgressTimeoutField; }
			set { ServerProgressTimeoutField = value; ServerProgressTimeoutSpecified = true; }
		}
		
		[XmlElement("session-timeout")]
		public long SessionTimeout 
		{
			get { return SessionTimeoutField; }
			set { SessionTimeoutField = value; }
		}
		
		[XmlElement("ssl-option")]
		public string SslOption 
		{
			get { return SslOptionField; }
			set { SslOptionField = value; }
		}
		
		[XmlElement("status-request-interval")]
		public Nullable<long> StatusRequestInterval 
		{
			get { return StatusRequestIntervalField; }
			set { StatusRequestIntervalField = value; StatusRequestIntervalSpecified = true; }
		}
	}
	
	[XmlRoot("results")]
	public partial class FpolicyPolicyExternalEngineCreateResult : ApiResult
	{
		/// <summary>
		/// Null when the response holds no result element.
		/// </summary>
		private FpolicyExternalEngineInfo ResultField;
		[XmlElement("result")]
		public FpolicyExternalEngineInfo Result 
		{
			get { return ResultField; }
			set { ResultField = value; }
		}
	}
}
