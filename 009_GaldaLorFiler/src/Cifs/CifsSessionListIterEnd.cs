namespace GaldaLor.Filer.Cifs
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Input class for CifsSessionListIter
	///<para/>
	///Retrieve CIFS session information.  All information is returned for the
	///current vfiler.
	///</summary>
	///
	[XmlRoot("cifs-session-list-iter-end")]
	public partial class CifsSessionListIterEnd : NaApi<CifsSessionListIterEndResult>
	{
		private string TagField;
		#region Public Properties
		/// <summary>
		///Tag value received on first call to start
		///</summary>
		[XmlElement("tag")]
		public string Tag
		{
			// Must be the tag from CifsSessionListIterStartResult.Tag. Any other value does not
			// name the open iterator.
			get { return this.TagField; }
			set { this.TagField = value; }
		}

		#endregion
	}
}
