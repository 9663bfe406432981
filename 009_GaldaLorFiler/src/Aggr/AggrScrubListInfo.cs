namespace GaldaLor.Filer.Aggr
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Input class for AggrScrubListInfo
	///<para/>
	///Return the information about all the scrubs currently in progress and those that are suspended
	///<para/>
	///DESCRIPTION
	///The aggr-scrub-list-info API returns the information about all the scrubs currently in progress and those that are suspended.
	///<para/>
	///Inputs
	///<para/>
	///Verbose field
	///aggregate field
	///<para/>
	///Output
	///<para/>
	///The scrub-details specifies the list of the details of all the 
	///scrubs that are in progress and those which are currently suspended.
	///This will have the detailed information about the scrub entry. 
	///The information which an entry will have is the aggregate name,
	///its state, the percentage of scrub done and the reconstruction details.
	///</summary>
	///
	[XmlRoot("aggr-scrub-list-info")]
	public partial class AggrScrubListInfo : NaApi<AggrScrubListInfoResult>
	{
		private string AggregateField;
		private bool? VerboseField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VerboseSpecified;
		#region Public Properties
		/// <summary>
		///Possible options are: 1.aggregate-name: of the aggregate. 2.volume-name: of the volume.If volume-name option is used, then scrub operation will be performed on the aggregate to which the volume belongs.
		///</summary>
		[XmlElement("aggregate")]
		public string Aggregate
		{
			// Takes either an aggregate name or a volume name. With a volume name, the scrub list
			// covers the aggregate that holds that volume.
			get { return this.AggregateField; }
			set { this.AggregateField = value; }
		}
		
		/// <summary>
		///This has to be specified true to to get the aggregate information. Possibles values are: true, false, which is the default value.
		///</summary>
		[XmlElement("verbose")]
		public bool? Verbose
		{
			get { return this.VerboseField; }
			// Assigning any value, including false, marks the element as specified, so it is sent
			// explicitly. Leave it unassigned to get the server default, which is false.
			set { this.VerboseField = value; this.VerboseSpecified = true; }
		}

		#endregion
	}
}
