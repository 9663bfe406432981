namespace GaldaLor.Filer.Cifs
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Result object for CifsSetupSiteListIterEnd 
	///<para/>
	///Terminate a cifs-setup site list iteration.  This API is used to clean-up the
	///Iterator when not all Data has been retrieved from the system
	///</summary>
	///
	[XmlRoot("results")]
	public partial class CifsSetupSiteListIterEndResult : ApiResult
	{
	}
}
