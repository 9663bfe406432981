namespace GaldaLor.Filer.Cluster.Fcp
{
	using global::System.Collections.Generic;
	using global::System.Xml.Serialization;
	
	/// <summary>
	/// Set the configured speed of an FCP adapter.
	/// </summary>
	[XmlRoot("fcp-adapter-set-speed")]
	public class FcpAdapterSetSpeed : NaApi<FcpAdapterSetSpeedResult>
	{
		///<summary>
		/// List of interfaces (ports) for which media setting is to be
		/// set.
		///</summary>
		[XmlElement("fcp-adapter")]
		public string FcpAdapter
		{ get; set; }

		///<summary>
		/// Name of the node
		///</summary>
		[XmlElement("node")]
		public string Node
		{ get; set; }

		///<summary>
		/// Configured speed of the adapter.
		/// Possible values: "auto", "1", "2", "4", "8", "16", and "32"
		///</summary>
		[XmlElement("speed")]
		public string Speed
		{ get; set; }

	} // FcpAdapterSetSpeed

	/// <summary>
	/// Has no members, so the outcome of setting the speed is carried by what the ApiResult base
	/// holds.
	/// </summary>
	[XmlRoot("results")]
	public class FcpAdapterSetSpeedResult : ApiResult
	{
	} // FcpAdapterSetSpeedResult
}
