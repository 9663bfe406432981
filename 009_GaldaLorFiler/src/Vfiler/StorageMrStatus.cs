using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vfiler {
	/// <summary>
	/// Storage MetaData Replication status Informations.
	/// </summary>
	[Serializable()]
	[XmlRoot("storage-mr-status")]
	public class StorageMrStatus: NaSerializable
	{
		/// <summary>
		/// Error message if any error occurs during operation.
		/// </summary>
		[XmlElement("error-msg")]
		public string ErrorMsg {get; set;}
		
		/// <summary>
		/// Status.If a resync operation is already in progress for that SMDR session, the resync operation will stop and restart.
		/// </summary>
		[XmlElement("status")]
		public string Status {get; set;}
		
		/// <summary>
		/// DataSet path. 
		/// 			StoragePath is the path of a qtree containing data files or the volume itself. 
		/// 			
		/// </summary>
		[XmlElement("storage-path")]
		public string StoragePath {get; set;}
		
	}
}
