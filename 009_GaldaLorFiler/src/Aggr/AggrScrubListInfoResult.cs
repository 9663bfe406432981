namespace GaldaLor.Filer.Aggr
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Result object for AggrScrubListInfo 
	///<para/>
	///Return the information about all the scrubs currently in progress and
	///those that are suspended
	///<para/>
	///DESCRIPTION
	///The aggr-scrub-list-info API returns the information about all the
	///scrubs currently in progress and those that are suspended.
	///<para/>
	///Inputs
	///<para/>
	///Verbose field
	///aggregate field
	///<para/>
	///Output
	///<para/>
	///The scrub-details specifies the list of the details of all the scrubs
	///that are in progress and those which are currently suspended. This will have
	///the detailed information about the scrub entry. The information which an entry
	///will have is the aggregate name, its state, the percentage of scrub done and
	///the reconstruction details.
	///</summary>
	///
	[XmlRoot("results")]
	public partial class AggrScrubListInfoResult : ApiResult
	{
		private GaldaLor.Filer.Volume.ScrubDetailInfo[] ScrubDetailsField;
		#region Public Properties
		/// <summary>
		///List of detailed information about the scrub entries.
		///</summary>
		[XmlArray("scrub-details")]
		[XmlArrayItem("scrub-detail-info")]
		public GaldaLor.Filer.Volume.ScrubDetailInfo[] ScrubDetails
		{
			// Each <scrub-detail-info> child maps to the ScrubDetailInfo type in the Volume
			// namespace. Suspended scrubs appear in this list as well as running ones.
			get { return this.ScrubDetailsField; }
			set { this.ScrubDetailsField = value; }
		}

		#endregion
	}
}
