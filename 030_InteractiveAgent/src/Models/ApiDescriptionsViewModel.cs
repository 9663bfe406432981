using System.Collections.Generic;
using System.Web.Http.Description;

namespace InteractiveAgent.Models
{
	public class ApiDescriptionsViewModel
	{
		public List<string> controllerNames
		{
			get;
			set;
		}
		public List<ApiDescription> apiDescriptions
		{
			get;
			set;
		}
		public string tempParamsBody
		{
			get;
			set;
		}
	}
}
