/*
 * Declares the parameterless cifs-setup-create-group-file request and its empty results reply
 * type.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor
{
	namespace Filer
	{
	    namespace Cifs
	    {
	        [XmlRoot("cifs-setup-create-group-file")]
	        public class CifsSetupCreateGroupFile : NaApi<CifsSetupCreateGroupFileResult>
	        {

			    public CifsSetupCreateGroupFile() : base() { }
			}
			#region Result
			[XmlRoot("results")]
			public class CifsSetupCreateGroupFileResult : ApiResult {}
			#endregion
	    }
	}
}
