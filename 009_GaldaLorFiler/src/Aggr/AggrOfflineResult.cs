namespace GaldaLor.Filer.Aggr
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Result object for AggrOffline 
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
	[XmlRoot("results")]
	public partial class AggrOfflineResult : ApiResult
	{
	}
}
