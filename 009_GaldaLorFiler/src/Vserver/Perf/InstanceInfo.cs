/*
 * Serializable instance-info element holding a single name child, which XmlSerializer maps to the
 * Name string.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.Perf;

namespace GaldaLor.Filer.Vserver.Perf
{
	/// <remarks/>
	[XmlRoot("instance-info")]
	public partial class InstanceInfo : NaSerializable
	{
		/// <summary>
		/// Null means the name element is absent from the XML.
		/// </summary>
		private string NameField;

		/// <remarks/>
		[XmlElement("name")]
		public string Name
		{
			get
			{
				return this.NameField;
			}
			set
			{
			    this.NameField = value;
			}
		}
	}
}
