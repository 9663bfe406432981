/*
 * Holds one per-item outcome of a network interface modify-iter call: the NetInterfaceInfo key
 * that names the interface, plus an optional error code and message. It derives from
 * NaSerializable rather than NaApi, so it is a nested record and not a request.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Net
{
	[XmlRoot("net-interface-modify-iter-info")]
	public partial class NetInterfaceModifyIterInfo : GaldaLor.NaSerializable
	{
		private Nullable<Int64> ErrorCodeField;
		/// <summary>
		/// Becomes true once ErrorCode is assigned, including when XmlSerializer reads an
		/// error-code element. While it is false, ErrorCode is not written.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
		private string ErrorMessageField;
		/// <summary>
		/// NetKey reuses the full NetInterfaceInfo type, so any of its fields may appear under
		/// net-key.
		/// </summary>
		private GaldaLor.Filer.Cluster.Net.NetInterfaceInfo NetKeyField;
		/// <summary>
		/// The ErrorCode element.
		/// </summary>
		[XmlElement("error-code")]
		public Nullable<Int64> ErrorCode
		{
			get { return this.ErrorCodeField; }
			set { this.ErrorCodeField = value; this.ErrorCodeSpecified = true; }
		}
		/// <summary>
		/// The ErrorMessage element.
		/// </summary>
		[XmlElement("error-message")]
		public string ErrorMessage
		{
			get { return this.ErrorMessageField; }
			set { this.ErrorMessageField = value; }
		}
		/// <summary>
		/// The NetKey element.
		/// </summary>
		[XmlElement("net-key")]
		public GaldaLor.Filer.Cluster.Net.NetInterfaceInfo NetKey
		{
			get { return this.NetKeyField; }
			set { this.NetKeyField = value; }
		}
	}
}
