namespace GaldaLor.Filer.Aggr
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Input class for AggrOffline
	///<para/>
	///Block incoming requests to the aggregate and make
	///the aggregate unavailable to clients
	///<para/>
	///DESCRIPTION
	///The aggr-offline API make the aggregate specified
	///by the parameter aggregate unaccessible to the
	///storage system and to the clients.
	///<para/>
	///INPUT PARAMETERS
	///aggregate:	Name of the aggregate.
	///<para/>
	///cifs-delay-seconds:	Maximum number of seconds
	///to wait for the files to close before the
	///terminating the remaining CIFS sessions.
	///unmount-volumes:	If 'true' then unmount volumes for
	///every vfiler deleted.
	///</summary>
	///
	[XmlRoot("aggr-offline")]
	public partial class AggrOffline : NaApi<AggrOfflineResult>
	{
		private string AggregateField;
		private long? CifsDelaySecondsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CifsDelaySecondsSpecified;
		private bool? UnmountVolumesField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UnmountVolumesSpecified;
		#region Public Properties
		/// <summary>
		///Name of the aggregate.
		///</summary>
		[XmlElement("aggregate")]
		public string Aggregate
		{
			// Names the aggregate to take offline. Clients lose access to it once the call
			// succeeds.
			get { return this.AggregateField; }
			set { this.AggregateField = value; }
		}
		
		/// <summary>
		///Maximum number of seconds to wait for the
		///files to close before the terminating the
		///remaining CIFS sessions.
		///</summary>
		[XmlElement("cifs-delay-seconds")]
		public long? CifsDelaySeconds
		{
			// Sets the maximum number of seconds to wait for files to close before the remaining
			// CIFS sessions are ended. Any assignment marks it as sent. Leave it unassigned to let
			// the server pick the delay.
			get { return this.CifsDelaySecondsField; }
			set { this.CifsDelaySecondsField = value; this.CifsDelaySecondsSpecified = true; }
		}
		
		/// <summary>
		///If 'true' then unmount volumes for
		///every vfiler deleted.
		///</summary>
		[XmlElement("unmount-volumes")]
		public bool? UnmountVolumes
		{
			// Any assignment, even false, is sent because the setter marks the element as
			// specified.
			get { return this.UnmountVolumesField; }
			set { this.UnmountVolumesField = value; this.UnmountVolumesSpecified = true; }
		}

		#endregion
	}
}
