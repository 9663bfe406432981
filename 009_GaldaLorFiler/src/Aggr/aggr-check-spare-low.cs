using System;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Aggr
{
	///
	/// <summary>
	/// The aggr-check-spare-low call checks for the existence of
	/// low spare in the cluster.
	/// </summary>
	///
	[XmlRoot("aggr-check-spare-low")]
	public class AggrCheckSpareLow : NaApi<AggrCheckSpareLowResult>
	{
	}
	
	[XmlRoot("results")]
	public partial class AggrCheckSpareLowResult : ApiResult
	{
		private Nullable<bool> IsSpareLowField;
		///
		/// <summary>
		/// True when there is low spare.
		/// </summary>
		///
		[XmlElement("is-spare-low")]
		public Nullable<bool> IsSpareLow
		{
			// A null value is not the same as false. Only a reply that contains is-spare-low sets
			// this property.
			get { return IsSpareLowField; }
			set { IsSpareLowField = value; }
		}
	}
}
