/*
 * Pairs a cifs-symlink-create request object with the result type it expects: the request's
 * generic base names CifsSymlinkCreateResult, whose single result element deserializes into a
 * CifsSymlink. All request members are strings except return-record, a nullable bool whose setter
 * raises ReturnRecordSpecified so XmlSerializer writes it only after assignment.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Vserver.Cifs
{
	[XmlRoot("cifs-symlink-create")]
	public partial class CifsSymlinkCreate : NaApi<CifsSymlinkCreateResult>
	{
		private string CifsPathField;
		private string CifsServerField;
		private string LocalityField;
		private Nullable<bool> ReturnRecordField;
		/// <summary>
		/// False by default, so return-record is left out of a fresh request.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
		private string ShareNameField;
		private string UnixPathField;
		[XmlElement("cifs-path")]
		public string CifsPath 
		{
			get { return CifsPathField; }
			set { CifsPathField = value; }
		}
		
		[XmlElement("cifs-server")]
		public string CifsServer 
		{
			get { return CifsServerField; }
			set { CifsServerField = value; }
		}
		
		[XmlElement("locality")]
		public string Locality 
		{
			get { return LocalityField; }
			set { LocalityField = value; }
		}
		
		[XmlElement("return-record")]
		public Nullable<bool> ReturnRecord 
		{
			get { return ReturnRecordField; }
			set { ReturnRecordField = value; ReturnRecordSpecified = true; }
		}
		
		[XmlElement("share-name")]
		public string ShareName 
		{
			get { return ShareNameField; }
			set { ShareNameField = value; }
		}
		
		[XmlElement("unix-path")]
		public string UnixPath 
		{
			get { return UnixPathField; }
			set { UnixPathField = value; }
		}
	}
	
	[XmlRoot("results")]
	public partial class CifsSymlinkCreateResult : ApiResult
	{
		/// <summary>
		/// Stays null when the response has no result element.
		/// </summary>
		private CifsSymlink ResultField;
		[XmlElement("result")]
		public CifsSymlink Result 
		{
			get { return ResultField; }
			set { ResultField = value; }
		}
	}
}
