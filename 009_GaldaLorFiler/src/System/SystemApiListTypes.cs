using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.System
{
	[global::System.Xml.Serialization.XmlRootAttribute("system-api-list-types")]
	public partial class SystemApiListTypes : NaApi <GaldaLor.Filer.System.SystemApiListTypesResult >
	{
	}
}
