namespace GaldaLor.Filer.Cifs
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Result object for CifsNbaliasNamesSet 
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
	[XmlRoot("results")]
	public partial class CifsNbaliasNamesSetResult : ApiResult
	{
		private string[] NbaliasNamesField;
		#region Public Properties
		/// <summary>
		///List of the cifs nbt aliases
		///</summary>
		[XmlArray("nbalias-names")]
		[XmlArrayItem("nbalias-name-info")]
		public string[] NbaliasNames
		{
			// Serialized as a <nbalias-names> wrapper holding one <nbalias-name-info> element per
			// string. A null array omits the wrapper, while an empty array writes it with no
			// children.
			get { return this.NbaliasNamesField; }
			set { this.NbaliasNamesField = value; }
		}

		#endregion
	}
}
