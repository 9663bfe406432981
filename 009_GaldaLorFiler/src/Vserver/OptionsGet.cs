/*
 * Describes the options-get call for XmlSerializer. The request sends one option name, and the
 * reply class, tied to it through the NaApi type argument, returns the value and a
 * cluster-constraint string.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Vserver
{
namespace Options
{

	[XmlRoot("options-get")]
	public partial class OptionsGet : NaApi<OptionsGetResult> {
		private string NameField;

		[XmlElement("name")]
		public string Name {
			get {
				return this.NameField;
			}
			set {
				this.NameField = value;
			}
		}
		
		public OptionsGet() {
		}
	}

	[XmlRoot("results")]
	public partial class OptionsGetResult : ApiResult {
		/// <summary>
		/// Both reply members are strings and stay null when the reply lacks their elements.
		/// </summary>
		private string ClusterConstraintField;
		private string ValueField;
		
		[XmlElement("cluster-constraint")]
		public string ClusterConstraint {
			get {
				return this.ClusterConstraintField;
			}
			set {
				this.ClusterConstraintField = value;
			}
		}
		
		[XmlElement("value")]
		public string Value {
			get {
				return this.ValueField;
			}
			set {
				this.ValueField = value;
			}
		}
		
		public OptionsGetResult() {
		}
	}
}
}
