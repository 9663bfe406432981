/*
 * Maps the fcp-adapter-config-media-type request, two strings each omitted when null, and its
 * empty results reply.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor
{
	namespace Filer
	{
	    namespace Fcp
	    {
	        [XmlRoot("fcp-adapter-config-media-type")]
	        public class FcpAdapterConfigMediaType : NaApi<FcpAdapterConfigMediaTypeResult>
	        {
	    		/// <summary>
	    		/// FcpAdapter and MediaType are passed through as given; no value list or check is
	    		/// applied here.
	    		/// </summary>
	    		[XmlElement("fcp-adapter")]
	    		public string FcpAdapter
	    		{
	    			get { return _fcpAdapter; }
	    			set
                    { 
                        _fcpAdapter = value; 
                    }
                }
                private string _fcpAdapter;

                [XmlElement("media-type")]
	    		public string MediaType
	    		{
	    			get { return _mediaType; }
	    			set
                    { 
                        _mediaType = value; 
                    }
                }
                private string _mediaType;

			    public FcpAdapterConfigMediaType() : base() { }
			}
			#region Result
			[XmlRoot("results")]
			public class FcpAdapterConfigMediaTypeResult : ApiResult {}
			#endregion
	    }
	}
}
