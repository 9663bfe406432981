namespace GaldaLor.Filer.Cluster.Feature
{
	using global::System.Xml.Serialization;
	
	/// <summary>
	/// Gets a list of features with their status.
	/// </summary>
	[XmlRoot("feature-status-list-info")]
	public class FeatureStatusListInfo : NaApi<FeatureStatusListInfoResult>
	{
	} // FeatureStatusListInfo

	/// <summary>
	/// The request has no parameters and the result has no next-tag, so the whole list comes in one
	/// response.
	/// </summary>
	[XmlRoot("results")]
	public class FeatureStatusListInfoResult : ApiResult
	{
		///<summary>
		/// The list of feature status.
		///</summary>
		[XmlArray("managed-feature-status-list")]
		[XmlArrayItem("managed-feature-status-info")]
		public ManagedFeatureStatusInfo[] ManagedFeatureStatusList
		{ get; set; }
	} // FeatureStatusListInfoResult
}
