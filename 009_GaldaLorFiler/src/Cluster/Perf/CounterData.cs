/*
 * Maps one counter-data pair of name and value. Both are kept as strings, so a numeric counter
 * value stays as text for the caller to parse.
 */
namespace GaldaLor.Filer.Cluster.Perf
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("counter-data")]
	public partial class CounterData : NaSerializable
	{
		private string NameField;
		private string ValueField;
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
		
		[XmlElement("value")]
		public string Value
		{
			get
			{
				return this.ValueField;
			}
			set
			{
				this.ValueField = value;
			}
		}
	}
}
