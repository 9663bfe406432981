namespace GaldaLor.Filer.Cg
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Result object for CgDelete 
	///<para/>
	///Deletes the specified snapshot from the specified list of volumes
	///</summary>
	///
	[XmlRoot("results")]
	public partial class CgDeleteResult : ApiResult
	{
	}
}
