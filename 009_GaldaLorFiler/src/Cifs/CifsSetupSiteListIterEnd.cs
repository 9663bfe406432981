namespace GaldaLor.Filer.Cifs
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Input class for CifsSetupSiteList
	///<para/>
	///Terminate a cifs-setup site list iteration.  This API is used to clean-up the
	///Iterator when not all Data has been retrieved from the system
	///</summary>
	///
	[XmlRoot("cifs-setup-site-list-iter-end")]
	public partial class CifsSetupSiteListIterEnd : NaApi<CifsSetupSiteListIterEndResult>
	{
		private string TagField;
		#region Public Properties
		/// <summary>
		///Tag value received on first call to start
		///</summary>
		[XmlElement("tag")]
		public string Tag
		{
			// Pass the tag returned by the matching start call. This call releases the server-side
			// iterator when the caller stops before all records have been read.
			get { return this.TagField; }
			set { this.TagField = value; }
		}

		#endregion
	}
}
