using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vfiler
{
	/// <summary>
	/// <p>
	/// Gets the list of protocols allowed on a vfiler unit.
	/// </p>
	/// </summary>
	[XmlRoot("vfiler-get-allowed-protocols")]
	public partial class VfilerGetAllowedProtocols : NaApi<VfilerGetAllowedProtocolsResult>
	{
		private string VfilerField;
	
		/// <summary>
		///   Name of the vFiler unit Type: VfilerName <br />
		///  
		/// </summary>
		[XmlElement("vfiler")]
		public string Vfiler
		{
			get
			{
				return VfilerField;
			}
			set
			{
				// Name of the vFiler unit whose allowed protocols are requested.
				VfilerField = value;
			}
		}
	}

	[XmlRoot("results")]
	public partial class VfilerGetAllowedProtocolsResult : ApiResult
	{
		private ProtocolInfo[] AllowedProtocolsField;
	
		/// <summary>
		///   List of allowed protocols Type: ProtocolInfo <br />
		///  
		/// </summary>
		[XmlArray("allowed-protocols")]
		[XmlArrayItem("protocol-info")]
		public ProtocolInfo[] AllowedProtocols
		{
			get
			{
				return AllowedProtocolsField;
			}
			set
			{
				// Each protocol arrives as a protocol-info item. Null when the element is absent.
				AllowedProtocolsField = value;
			}
		}
	}
}
