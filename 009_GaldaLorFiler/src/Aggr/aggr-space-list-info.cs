using System;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Aggr
{
	///
	/// <summary>
	/// The aggr-space-list-info call returns free space available
	/// for volumes within the given aggregate.
	/// </summary>
	/// 
	/// <param name='aggregate'>
	/// The name of the aggregate where the aggregate space
	/// statistics are to be retrieved.
	/// </param>
	///
	[XmlRoot("aggr-space-list-info")]
	public partial class AggrSpaceListInfo : NaApi<AggrSpaceListInfoResult>
	{
		private String AggregateField;
		/// <summary>
		/// Name of the aggregate whose free space for volumes is requested. It is sent as the
		/// aggregate element.
		/// </summary>
		[XmlElement("aggregate")]
		public String Aggregate
		{
			get { return AggregateField; }
			set { AggregateField = value; }
		}
	}
	
	[XmlRoot("results")]
	public partial class AggrSpaceListInfoResult : ApiResult
	{
		private AggrSpaceInfo[] AggregatesField;
		/// <summary>
		/// Each entry is read from an aggr-space-info item. The setter runs only when the reply has
		/// an aggregates element, so check for null before iterating.
		/// </summary>
		[XmlArray("aggregates")]
		[XmlArrayItem("aggr-space-info")]
		public AggrSpaceInfo[] Aggregates
		{
			get { return AggregatesField; }
			set { AggregatesField = value; }
		}
	}
}
