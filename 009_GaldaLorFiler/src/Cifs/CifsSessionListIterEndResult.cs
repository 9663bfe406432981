namespace GaldaLor.Filer.Cifs
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Result object for CifsSessionListIterEnd 
	///<para/>
	///Retrieve CIFS session information.  All information is returned for the
	///current vfiler.
	///</summary>
	///
	[XmlRoot("results")]
	public partial class CifsSessionListIterEndResult : ApiResult
	{
	}
}
