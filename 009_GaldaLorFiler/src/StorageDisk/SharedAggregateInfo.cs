/*
 * Serializable shared-aggregate-info record whose only content is an aggregate-name string, kept
 * as given and left null when the element is absent.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.StorageDisk
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("shared-aggregate-info")]
	public partial class SharedAggregateInfo : NaSerializable
	{
		private string AggregateNameField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("aggregate-name")]
		public string AggregateName
		{
			get { return this.AggregateNameField; }
			set { this.AggregateNameField = value; }
		}
	}
}
