/*
 * Request object whose only element is interface-name, paired with a result type that declares no
 * members, so nothing beyond the ApiResult base is read from the response.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Vserver.Iscsi
{
	[XmlRoot("iscsi-interface-disable")]
	public partial class IscsiInterfaceDisable : NaApi<IscsiInterfaceDisableResult>
	{
		private string InterfaceNameField;
		[XmlElement("interface-name")]
		public string InterfaceName 
		{
			get { return InterfaceNameField; }
			set { InterfaceNameField = value; }
		}
	}
	
	[XmlRoot("results")]
	public class IscsiInterfaceDisableResult : ApiResult
	{
	}
}
