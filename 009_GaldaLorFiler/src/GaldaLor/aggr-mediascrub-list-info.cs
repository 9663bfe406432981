/*
 * Pairs the aggr-mediascrub-list-info request, which carries only an optional aggregate name, with
 * a results reply. The reply's one member is an array of MediascrubDetailInfo taken from the
 * Volume namespace. Both classes are plain XmlSerializer mappings with no Specified flags.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor
{
	namespace Filer
	{
	    namespace Aggr
	    {
	        [XmlRoot("aggr-mediascrub-list-info")]
	        public class AggrMediascrubListInfo : NaApi<AggrMediascrubListInfoResult>
	        {
	    		[XmlElement("aggregate")]
	    		public string Aggregate
	    		{
	    			get { return _aggregate; }
	    			set
                    { 
                        _aggregate = value; 
                    }
                }
                private string _aggregate;

			    public AggrMediascrubListInfo() : base() { }
			}
			#region Result
			[XmlRoot("results")]
			public class AggrMediascrubListInfoResult : ApiResult
			{
	    		/// <summary>
	    		/// Items are mediascrub-detail-info elements inside mediascrub-details.
	    		/// Volume.MediascrubDetailInfo is resolved through the enclosing namespaces, so the
	    		/// type is shared with Volume code rather than declared in Aggr.
	    		/// </summary>
	    		[XmlArrayItem("mediascrub-detail-info")]
	    		[XmlArray("mediascrub-details")]
	    		public Volume.MediascrubDetailInfo[] MediascrubDetails
	    		{
	    			get { return _mediascrubDetails; }
	    			set
	    			{
	    				_mediascrubDetails = value;
	    			}
	    		}
	    		private Volume.MediascrubDetailInfo[] _mediascrubDetails;

			}
			#endregion
	    }
	}
}
