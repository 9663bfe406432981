using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Fc {
	/// <summary>
	/// Initiate an iteration of configured FC adapter information on
	/// the filer. This API must be paired with a subequent fc-config-list-iter-next. All
	/// iterations that are started must be ended with
	/// fc-config-list-iter-next.
	/// </summary>
	[XmlRoot("fc-config-list-iter-start")]
	public class FcConfigListIterStart : NaApi<FcConfigListIterStartResult> {
	
	}
}
