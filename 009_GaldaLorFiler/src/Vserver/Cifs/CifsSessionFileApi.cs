/*
 * Maps one cifs-session-file XML element onto a plain data object for XmlSerializer, with one
 * private backing field per child element and a public property carrying that element's name. The
 * four numeric members (connection-id, file-id, range-locks and session-id) each pair with a
 * public bool Specified flag that their setters raise. XmlSerializer reads such a flag to decide
 * whether to write the element, and the XmlIgnore attribute keeps the flag itself out of the XML.
 * The remaining members are strings, which XmlSerializer leaves out when null.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Vserver.Cifs
{
	[XmlRoot("cifs-session-file")]
	public partial class CifsSessionFile : NaSerializable
	{
		private Nullable<long> ConnectionIdField;
		/// <summary>
		/// Starts false, so a new object omits connection-id on serialization until the
		/// ConnectionId setter runs; assigning false directly drops the element again.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ConnectionIdSpecified;
		/// <summary>
		/// Kept as a string, not bool, so the element's text passes through without parsing.
		/// </summary>
		private string ContinuouslyAvailableField;
		/// <summary>
		/// Decimal holds integers past long's 9,223,372,036,854,775,807 limit, which the long-typed
		/// members here cannot.
		/// </summary>
		private Nullable<decimal> FileIdField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FileIdSpecified;
		private string FileTypeField;
		private string HostingAggregateField;
		private string HostingVolumeField;
		private string NodeField;
		private string OpenModeField;
		private string PathField;
		private Nullable<long> RangeLocksField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RangeLocksSpecified;
		private string ReconnectedField;
		private Nullable<decimal> SessionIdField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SessionIdSpecified;
		private string ShareField;
		private string ShareModeField;
		private string VserverField;
		[XmlElement("connection-id")]
		public Nullable<long> ConnectionId 
		{
			get { return ConnectionIdField; }
			// Any assignment, null included, raises ConnectionIdSpecified; nothing in this class
			// lowers it again.
			set { ConnectionIdField = value; ConnectionIdSpecified = true; }
		}
		
		[XmlElement("continuously-available")]
		public string ContinuouslyAvailable 
		{
			get { return ContinuouslyAvailableField; }
			set { ContinuouslyAvailableField = value; }
		}
		
		[XmlElement("file-id")]
		public Nullable<decimal> FileId 
		{
			get { return FileIdField; }
			set { FileIdField = value; FileIdSpecified = true; }
		}
		
		[XmlElement("file-type")]
		public string FileType 
		{
			get { return FileTypeField; }
			set { FileTypeField = value; }
		}
		
		[XmlElement("hosting-aggregate")]
		public string HostingAggregate 
		{
			get { return HostingAggregateField; }
			set { HostingAggregateField = value; }
		}
		
		[XmlElement("hosting-volume")]
		public string HostingVolume 
		{
			get { return HostingVolumeField; }
			set { HostingVolumeField = value; }
		}
		
		[XmlElement("node")]
		public string Node 
		{
			get { return NodeField; }
			set { NodeField = value; }
		}
		
		[XmlElement("open-mode")]
		public string OpenMode 
		{
			get { return OpenModeField; }
			set { OpenModeField = value; }
		}
		
		[XmlElement("path")]
		public string Path 
		{
			get { return PathField; }
			set { PathField = value; }
		}
		
		[XmlElement("range-locks")]
		public Nullable<long> RangeLocks 
		{
			get { return RangeLocksField; }
			set { RangeLocksField = value; RangeLocksSpecified = true; }
		}
		
		[XmlElement("reconnected")]
		public string Reconnected 
		{
			get { return ReconnectedField; }
			set { ReconnectedField = value; }
		}
		
		[XmlElement("session-id")]
		public Nullable<decimal> SessionId 
		{
			get { return SessionIdField; }
			set { SessionIdField = value; SessionIdSpecified = true; }
		}
		
		[XmlElement("share")]
		public string Share 
		{
			get { return ShareField; }
			set { ShareField = value; }
		}
		
		[XmlElement("share-mode")]
		public string ShareMode 
		{
			get { return ShareModeField; }
			set { ShareModeField = value; }
		}
		
		[XmlElement("vserver")]
		public string Vserver 
		{
			get { return VserverField; }
			set { VserverField = value; }
		}
	}
}
