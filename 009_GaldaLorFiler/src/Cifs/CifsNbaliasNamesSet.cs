namespace GaldaLor.Filer.Cifs
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Input class for CifsNbaliasNamesSet
	///<para/>
	///Restore the cifs nbt aliases
	///<para/>
	///DESCRIPTION
	///The cifs-nbalias-names-set API is used to restore the cifs nbt aliases.
	///<para/>
	///INPUTS
	///names (string[])
	///<para/>
	///  * List of the cifs nbt aliases
	///</summary>
	///
	[XmlRoot("cifs-nbalias-names-set")]
	public partial class CifsNbaliasNamesSet : NaApi<CifsNbaliasNamesSetResult>
	{
		#region Public Properties
		#endregion
	}
}
