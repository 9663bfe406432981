/*
 * Declares the cf-service-disable request, which has no parameters, and its empty results reply
 * type.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor
{
	namespace Filer
	{
	    namespace Cf
	    {
	        [XmlRoot("cf-service-disable")]
	        public class CfServiceDisable : NaApi<CfServiceDisableResult>
	        {

			    public CfServiceDisable() : base() { }
			}
			#region Result
			[XmlRoot("results")]
			public class CfServiceDisableResult : ApiResult {}
			#endregion
	    }
	}
}
